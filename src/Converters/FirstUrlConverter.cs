/*
 * Binding converter that turns a sequence of SyndicationLink into the Uri of its first link. Null,
 * any other type or an empty sequence gives null. Binding back is not supported: ConvertBack
 * throws.
 */
using System;
using System.Windows.Data;
using System.Collections.Generic;
using System.ServiceModel.Syndication;
using System.Linq;
using System.Windows;
using System.Windows.Controls;


namespace GarvaRio.Converters
{
    public class FirstUrlConverter : IValueConverter
    {
        private const int defaultStringLength = 255;

        public object Convert(object value, Type targetType,
                              object parameter, System.Globalization.CultureInfo culture)
        {
            // For example, three links give the first link's Uri, while zero links fall through to
            // null.
            if (value is IEnumerable<SyndicationLink> && (value as IEnumerable<SyndicationLink>).Count() > 0)
            {
                return (value as IEnumerable<SyndicationLink>).First().Uri;
            }
            else
                return null;
        }

        public object ConvertBack(object value, Type targetType,
                                  object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
