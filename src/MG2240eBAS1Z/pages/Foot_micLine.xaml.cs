/*
 * Code-behind for a WPF page that builds its components and binds them to its own new
 * ByPassEqAndResetEqViewMode instance.
 */
using MG2240eBAS1Z.viewmode;
using System.Windows.Controls;

namespace MG2240eBAS1Z.pages
{
    public partial class Foot_micLine : Page
    {
        // Constructor
        public Foot_micLine()
        {
            InitializeComponent();
            // The same view model type is used here as on the other footer pages, with a separate
            // instance for this one.
            this.DataContext = new ByPassEqAndResetEqViewMode();
        }
    }
}
