/*
 * Builds the page's XAML-defined components and binds them to a fresh AuxViewMode instance as data
 * context.
 */
using MG2240eBAS1Z.viewmode;
using System.Windows.Controls;
namespace MG2240eBAS1Z.pages
{
    /// <summary>
    /// auxsetting.xaml の相互作用ロジック
    /// </summary>
    public partial class AuxSetting : Page
    {
        public AuxSetting()
        {
            InitializeComponent();
            this.DataContext = new AuxViewMode();
        }

    }
}
