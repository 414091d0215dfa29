/*
 * Turns any non-null binding value into true and null into false; ConvertBack throws, so it only
 * serves one-way bindings.
 */
namespace GarvaRio.Converters
{
    using System;
    using System.Windows.Data;

    public class NullToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return !(value == null);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException("Convert back is not supported.");
        }
    }
}
