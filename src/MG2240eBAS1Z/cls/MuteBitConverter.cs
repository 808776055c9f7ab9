using System;
using System.Globalization;
using System.Windows.Data;

namespace MG2240eBAS1Z.cls
{
    /// <summary>
    /// Shows bit 7 of a level byte as a checked mute box; a checked box writes 0 (set the mute bit),
    /// a cleared one writes 1 (clear it), as the mute setters take them.
    /// </summary>
    public class MuteBitConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (System.Convert.ToInt32(value) & 0x80) != 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return true.Equals(value) ? (byte)0 : (byte)1;
        }
    }
}
