/*
 * One-way binding converter that removes a single wrapping paragraph tag pair from an HTML string
 * before display; ConvertBack always throws.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Data;
using System.Globalization;
using System.Text.RegularExpressions;

namespace GarvaRio.Converters
{
    public class HtmlTextConverter : IValueConverter
    {
        const int defaultStringLength = 255;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null also fails this test, so a null binding value throws rather than showing empty
            // text.
            if (value is string)
            {
                string input = value as string;
                string patternStart = "^<p>";
                string patternEnd = "</p>$";
                // The anchors limit removal to a leading "<p>" and a trailing "</p>", so
                // "<p>A</p><p>B</p>" becomes "A</p><p>B".
                input = Regex.Replace(input, patternStart, "");
                input = Regex.Replace(input, patternEnd, "");
                return input;
            }
            else throw new InvalidOperationException("value must be string");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
