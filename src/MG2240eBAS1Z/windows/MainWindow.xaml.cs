/*
 * Builds the window and gives it a MainViewMode, built with this window, as its DataContext.
 */
using MG2240eBAS1Z.viewmode;
using System.Windows;

namespace MG2240eBAS1Z.windows
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            this.DataContext = new MainViewMode(this);
        }
    }
}
