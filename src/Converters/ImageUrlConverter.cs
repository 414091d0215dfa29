/*
 * One-way binding converter that picks an image address from a syndication item's links, so an
 * image can bind straight to a feed entry; ConvertBack always throws.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Data;
using System.Globalization;
using System.Collections;
using System.ServiceModel.Syndication;

namespace GarvaRio.Converters
{
    public class ImageUrlConverter:IValueConverter
    {
        const int defaultStringLength = 255;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is IEnumerable<SyndicationLink>)
            {
                foreach (SyndicationLink link in value as IEnumerable<SyndicationLink>)
                {
                    // The first link whose media type is exactly "image/jpeg" or "image/png" wins;
                    // the comparison is case-sensitive, so "image/JPEG" or a gif link is skipped.
                    if (link.MediaType == "image/jpeg" || link.MediaType == "image/png")
                    {
                        return link.Uri;
                    }
                }
            }
            // Reached when the value is not a link sequence or no link qualifies.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
