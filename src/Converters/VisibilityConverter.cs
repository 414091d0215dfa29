/*
 * Converts a bool binding to Visibility for XAML. True shows the element, while false or null
 * collapses it. ConvertBack maps Visible to true and any other value to false.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace GarvaRio.Converters
{
    public class VisibilityConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return Visibility.Collapsed;

            // Any non-null value that is not a bool throws InvalidCastException here.
            return (bool)value ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var visibility = (Visibility)value;
            return visibility == Visibility.Visible ? true : false;
        }

        #endregion
    }
}
