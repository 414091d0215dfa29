/*
 * Turns a search result bound in the UI into a link string. A TwitterSearchResult gives the URL of
 * that tweet, and an FbSearchResult gives the wall URL of the post's author. The conversion works
 * one way only.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Globalization;
using System.Windows.Data;
using GarvaRio.GalsaraServiceReference;
using GarvaRio.Code;

namespace GarvaRio.Converters
{
    public class LinkToPostConverter : IValueConverter
    {
        /// <summary>
        /// The {0} slot takes the sender's user name and {1} takes the tweet Id.
        /// </summary>
        private const string TweetLink = "http://twitter.com/{0}/status/{1}";
        /// <summary>
        /// Only the author's ID fills {0}, so the link opens the author's wall rather than the
        /// single post.
        /// </summary>
        private const string FacebookLink = "http://www.facebook.com/profile.php?id={0}&v=wall";

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is TwitterSearchResult)
            {
                var tweet = (TwitterSearchResult)value;
              return string.Format(TweetLink, tweet.FromUser, tweet.Id);
            }
            else if(value is FbSearchResult)
            {
               var fbPost = (FbSearchResult)value;
               return string.Format(FacebookLink, fbPost.From.ID);
            }

            // Any other type, including null, yields null.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
