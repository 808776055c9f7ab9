/*
 * View model that shows the shared AllData file name read-only and binds auxSHSEQ to the store's
 * aux byte, writing each change straight into that shared field.
 */
using GeneralUI.cls;
using MG2240eBAS2Z.mode;
using System;

namespace MG2240eBAS2Z.viewmode
{
    public class HeadAux : ViewModeBase
    {

        public String fileName
        {
            get { return AllData.getInstance().fileName; }
        }

        public byte auxSHSEQ
        {
            get { return AllData.getInstance().aux; }
            set
            {
                AllData.getInstance().aux = value;
                setNotifyChanged<byte>("auxSHSEQ", ref AllData.getInstance().aux, value);
            }
        }
    }
}
