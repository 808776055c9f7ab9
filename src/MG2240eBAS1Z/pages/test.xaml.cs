/*
 * Test page with a slider that logs its value and two buttons that save and load settings through
 * an .ASPMG file dialog. Saving calls WriteAtlasFile.WriteFile, and loading calls
 * ReadAtlasFile.readFile, which fills AllData.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MG2240eBAS1Z.mode;
using MG2240eBAS1Z.viewmode;
using GeneralUI.cls;
using MG2240eBAS1Z.cls;

namespace MG2240eBAS1Z.pages
{
    public partial class Test : Page
    {
        private MixerViewMode mode;
        public Test()
        {
            InitializeComponent();
        }
        private void slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Console.WriteLine("value:{0}", (e.Source as Slider).Value);
        }

        /// <summary>
        /// Shows a question box, then asks for a save path.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            GeneralUI.windows.MessageBoxEx.Question("test", null);

            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();

            // Set filter for file extension 
            dlg.Filter = "ASPMG file|*.ASPMG";
            dlg.RestoreDirectory = false;
            // Display SaveFileDialog by calling ShowDialog method 
            Nullable<bool> result = dlg.ShowDialog();
            // ShowDialog returns false or null on cancel, so nothing is written unless it returns
            // true.
            if (result == true)
            {
                string fileName = dlg.FileName;
                // Derives the bare name: "C:\x\set.ASPMG" becomes "set.ASPMG", then dropping the
                // six characters of ".ASPMG" gives "set".
                fileName = fileName.Substring(fileName.LastIndexOf("\\") + 1);
                fileName = fileName.Substring(0,fileName.Length-6);
                // The full dialog path is passed here, not the trimmed name.
                WriteAtlasFile.WriteFile(dlg.FileName,1);
            }
            
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Filter = "ASPMG file|*.ASPMG";
            dlg.RestoreDirectory = false;
            // Display OpenFileDialog by calling ShowDialog method 
            Nullable<bool> result = dlg.ShowDialog();
            if (result == true)
            {
                // Loading writes straight into the shared AllData. A conversion error in the file
                // throws from here with part of the settings already applied.
                ReadAtlasFile.readFile(dlg.FileName);
            }
        }
    }
}
