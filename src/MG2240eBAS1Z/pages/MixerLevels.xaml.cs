/*
 * WPF page that keeps its MixerViewMode in a field so handlers can change the bound data.
 */
using System.Windows;
using System.Windows.Controls;
using MG2240eBAS1Z.viewmode;

namespace MG2240eBAS1Z.pages
{
    public partial class MixerLevels : Page
    {
        private MixerViewMode m;
        public MixerLevels()
        {
            InitializeComponent();
            m = new MixerViewMode();
            DataContext = m;

        }
        /// <summary>
        /// Writes through m, the same instance set as DataContext, so the change goes to the object
        /// the page's bindings read.
        /// </summary>
        private void testBint(object sender, RoutedEventArgs e)
        {
            m.micLineZone1Vol = 20;
        }
    }
}
