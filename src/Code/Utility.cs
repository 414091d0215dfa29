/*
 * Helpers that bring outside data into the app's own types: a case-insensitive comparison of URL
 * prefixes, and a mapping from a Facebook user to the service's UserInfo.
 */
using System;
using System.Collections.Generic;
using GarvaRio.GalsaraServiceReference;

namespace GarvaRio.Code
{
    public static class Utility
    {
        /// <summary>
        /// Compares only the text before the first '/' in each string, ignoring case, so
        /// "Site.org/news" and "site.org/photos" both reduce to "site.org" and match.
        /// </summary>
        public static bool IsSimilarUrl(string tag, string url)
        {
            int i = tag.IndexOf("/");
            if (i > -1)
            {
                tag = tag.Remove(i);
            }
            i = url.IndexOf("/");
            if (i > -1)
            {
                url = url.Remove(i);
            }
            return string.Equals(tag, url, StringComparison.InvariantCultureIgnoreCase);
        }

        public static UserInfo ConvertToDbUser(Facebook.Schema.user user)
        {
            // A null user yields null, and a null uid becomes Id 0.
            if (user == null) return null;

            UserInfo u = new UserInfo()
            {
                FirstName = user.first_name,
                LastName = user.last_name,
                Id = user.uid==null?0:(long)user.uid
            };
            return u;
        }
    }
}
