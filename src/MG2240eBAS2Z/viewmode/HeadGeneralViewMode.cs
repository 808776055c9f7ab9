/*
 * View model that shows the file name held by the shared AllData singleton, read-only.
 */
using GeneralUI.cls;
using MG2240eBAS2Z.mode;
using System;

namespace MG2240eBAS2Z.viewmode
{
    public class HeadGeneralViewMode : ViewModeBase
    {
        public String fileName {
            get {return AllData.getInstance().fileName;}
        }
    }
}
