/*
 * One-way binding converter that turns a search result into a profile address. Twitter results put
 * the sender's user name into one format constant, and Facebook results put the sender's id into
 * the other. Any other value, including null, yields null.
 */
#region Namespaces (12)

using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using GarvaRio.Code;

#endregion Namespaces

namespace GarvaRio.Converters
    {
    public class LinkToProfileConverter : IValueConverter
        {
        #region Constants (2)

        const string TweetProfileLink = "http://twitter.com/{0}";
        const string FacebookProfileLink = "http://www.facebook.com/profile.php?id={0}";

        #endregion Constants

        #region Methods (2)

        // Public Methods (2) 

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
            // Type checks run on the runtime type, so null fails both and reaches the final
            // return.
            if (value is TwitterSearchResult)
                {
                var tsr = (TwitterSearchResult)value;

                // For example, a FromUser of "abc" is placed after the last slash of the Twitter
                // format.
                return string.Format(TweetProfileLink, tsr.FromUser);
                }
            else if (value is FbSearchResult)
                {
                var fsr = (FbSearchResult)value;

                return string.Format(FacebookProfileLink, fsr.From.ID);
                }

            return null;
            }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
            // Profile links are produced for display only, so converting back throws.
            throw new NotImplementedException();
            }

        #endregion Methods
        }
    }
