// Stand-in for the GeneralUI library: the program's message boxes, as WPF message boxes.
using System.Windows;

namespace GeneralUI.windows
{
    public class MessageBoxEx
    {
        /// <summary>
        /// Asks a Yes/No question; true for Yes. A null owner is allowed.
        /// </summary>
        public static bool Question(string text, Window owner)
        {
            return show(text, owner, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
        }

        public static void Warning(string text, Window owner)
        {
            show(text, owner, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        public static void Info(string text, Window owner)
        {
            show(text, owner, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private static MessageBoxResult show(string text, Window owner, MessageBoxButton buttons, MessageBoxImage image)
        {
            string caption = Application.Current?.MainWindow?.Title ?? "";
            if (owner == null)
            {
                return MessageBox.Show(text, caption, buttons, image);
            }
            return MessageBox.Show(owner, text, caption, buttons, image);
        }
    }
}
