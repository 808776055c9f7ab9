/*
 * Code-behind for a WPF page that builds its components and binds them to its own new
 * ByPassEqAndResetEqViewMode.
 */
using MG2240eBAS1Z.viewmode;
using System.Windows.Controls;

namespace MG2240eBAS1Z.pages
{
    public partial class Foot_aux : Page
    {
        // Constructor
        public Foot_aux()
        {
            InitializeComponent();
            // Each page instance creates a separate view model, so no state is shared through
            // DataContext between pages.
            this.DataContext = new ByPassEqAndResetEqViewMode();
        }
    }
}
