/*
 * One-way binding converter that prefixes the bound value with "Group: ", so "A" becomes "Group:
 * A".
 */
#region Namespaces (3)

using System;
using System.Globalization;
using System.Windows.Data;

#endregion Namespaces

namespace GarvaRio.Converters
    {
    public class GroupNameConverter : IValueConverter
        {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
            // string.Format renders a null argument as empty, so null gives "Group: ".
            return string.Format("Group: {0}", value);
            }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
            // Only the forward direction is supported.
            throw new NotImplementedException();
            }
        }
    }
