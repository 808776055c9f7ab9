/*
 * WPF page bound to a new MicLineViewMode, with a key handler that limits text box input.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MG2240eBAS1Z.viewmode;
using System.Windows.Input;
using GeneralUI.cls;

namespace MG2240eBAS1Z.pages
{
    public partial class MicLine : Page
    {
        public MicLine()
        {
            InitializeComponent();

            DataContext = new MicLineViewMode();
        }
        /// <summary>
        /// Marking a key Handled drops it. Only digit keys, Enter and Backspace pass, and only when
        /// no modifier such as Shift or Ctrl is held, so Shift+1 is rejected.
        /// </summary>
        private void textBoxEnter(object sender, KeyEventArgs e)
        {
            if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || (e.Key >= Key.D0 && e.Key <= Key.D9)
                || e.Key == Key.Return || e.Key == Key.Back)
            {
                if (e.KeyboardDevice.Modifiers != ModifierKeys.None)
                {
                    e.Handled = true;
                }
            }
            else
            {
                e.Handled = true;
            }

            Console.WriteLine("=====================" + ((TextBox)sender).Text);
        }
    }
}
