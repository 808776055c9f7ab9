/*
 * WPF page whose constructor only loads its XAML layout and sets no data context.
 */
using System.Windows;
using System.Windows.Controls;
using MG2240eBAS1Z.viewmode;
using MG2240eBAS1Z.cls;

namespace MG2240eBAS1Z.pages
{
    public partial class Foot_mixer : Page
    {
        public Foot_mixer()
        {
            InitializeComponent();
        }
    }
}
