using MG2240eBAS1Z.viewmode;
using System.Windows;

namespace MG2240eBAS1Z.windows
{
    public partial class SystemCommissioningRamp : Window
    {
        /// <summary>
        /// zone 0 edits zone 1's scheduler ramp, 1 zone 2's.
        /// </summary>
        public SystemCommissioningRamp(byte zone)
        {
            InitializeComponent();
            this.DataContext = new ScrViewMode(zone);
        }
    }
}
