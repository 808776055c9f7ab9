/*
 * WPF page whose constructor loads its XAML and binds it to a new MaskingZone1ViewMode.
 */
using System.Windows;
using System.Windows.Controls;
using MG2240eBAS1Z.viewmode;
using MG2240eBAS1Z.cls;

namespace MG2240eBAS1Z.pages
{
    public partial class MaskingZone1 : Page
    {
        public MaskingZone1()
        {
            InitializeComponent();

            DataContext = new MaskingZone1ViewMode();
        }
    }
}
