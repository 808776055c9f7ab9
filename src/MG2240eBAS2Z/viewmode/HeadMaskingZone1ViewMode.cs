/*
 * View model that shows the shared AllData file name and binds noise to the noise byte of the
 * store's first entry, noise[0], so edits land directly in shared state.
 */
using GeneralUI.cls;
using MG2240eBAS2Z.mode;
using System;

namespace MG2240eBAS2Z.viewmode
{
    public class HeadMaskingZone1ViewMode : ViewModeBase
    {
        public String fileName {
            get { return AllData.getInstance().fileName; }
        }

        public byte noise {
            get { return AllData.getInstance().noise[0].noise; }
            set
            {
                AllData.getInstance().noise[0].noise = value;
                setNotifyChanged<byte>("noise", ref AllData.getInstance().noise[0].noise, value);
            }
        }
    }
}
