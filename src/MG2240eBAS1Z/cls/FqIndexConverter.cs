using GeneralUI.cls;
using System;
using System.Globalization;
using System.Windows.Data;

namespace MG2240eBAS1Z.cls
{
    /// <summary>
    /// Shows a frequency index in Hz, "1.25k" from 1000 Hz up, as the frequency boxes take it typed.
    /// </summary>
    public class FqIndexConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double hz = ViewModeBase.fqIndexToFq(System.Convert.ToInt32(value));
            if (hz < 1000)
            {
                return Math.Round(hz).ToString(CultureInfo.CurrentCulture);
            }
            return (hz / 1000).ToString("0.##", CultureInfo.CurrentCulture) + "k";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
