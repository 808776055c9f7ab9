/*
 * Same shape as the zone-1 header view model, but its noise property reads and writes the second
 * entry, noise[1], of the shared AllData noise list.
 */
using GeneralUI.cls;
using MG2240eBAS2Z.mode;
using System;

namespace MG2240eBAS2Z.viewmode
{
    public class HeadMaskingZone2ViewMode : ViewModeBase
    {
        public String fileName {
            get { return AllData.getInstance().fileName; }
        }

        public byte noise
        {
            get { return AllData.getInstance().noise[1].noise; }
            set
            {
                AllData.getInstance().noise[1].noise = value;
                setNotifyChanged<byte>("noise", ref AllData.getInstance().noise[1].noise, value);
            }
        }
    }
}
