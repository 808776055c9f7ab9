/*
 * View model that shows the shared AllData file name and binds micLineSHSEQ to the store's micLine
 * byte, writing each change directly into that shared field.
 */
using GeneralUI.cls;
using MG2240eBAS2Z.mode;
using System;

namespace MG2240eBAS2Z.viewmode
{
    public class HeadMicLine : ViewModeBase
    {
        public String fileName {
            get { return AllData.getInstance().fileName; }
        }

        public byte micLineSHSEQ 
        {
            get { return AllData.getInstance().micLine; }
            set
            {
                AllData.getInstance().micLine = value;
                setNotifyChanged<byte>("micLineSHSEQ", ref AllData.getInstance().micLine, value);
            }
        }
    }
}
