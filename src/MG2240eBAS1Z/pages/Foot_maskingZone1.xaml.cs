/*
 * Code-behind for a WPF page that builds its components and binds them to its own new
 * ByPassEqAndResetEqViewMode instance.
 */
using MG2240eBAS1Z.viewmode;
using System.Windows.Controls;

namespace MG2240eBAS1Z.pages
{
    public partial class Foot_maskingZone1 : Page
    {
        // Constructor
        public Foot_maskingZone1()
        {
            InitializeComponent();
            // A fresh view model is made here each time this page is constructed, not taken from
            // the other footer pages.
            this.DataContext = new ByPassEqAndResetEqViewMode();
        }
    }
}
