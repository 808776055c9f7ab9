/*
 * WPF page that loads its markup and then binds it to a new ByPassEqAndResetEqViewMode as its data
 * context.
 */
using MG2240eBAS1Z.viewmode;
using System.Windows;
using System.Windows.Controls;

namespace MG2240eBAS2Z.pages
{
    /// <summary>
    /// foot_maskingZone2.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Foot_maskingZone2 : Page
    {
        public Foot_maskingZone2()
        {
            InitializeComponent();
            this.DataContext = new ByPassEqAndResetEqViewMode();
        }
    }
}
