// Stand-in for the GeneralUI library: window helpers.
using System.Linq;
using System.Windows;

namespace GeneralUI.windows
{
    public static class ControlHelper
    {
        /// <summary>
        /// The program's active window, else its main window.
        /// </summary>
        public static Window GetTopWindow()
        {
            return Application.Current.Windows.OfType<Window>().FirstOrDefault(w => w.IsActive) ?? Application.Current.MainWindow;
        }
    }
}
