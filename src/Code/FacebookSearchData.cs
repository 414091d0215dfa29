/*
 * Data contracts for a Facebook Graph search reply. A DataContract serializer maps the "data"
 * array onto FbSearchResult items and "paging" onto FbPaging, and each result carries its author
 * in FBFrom. Data holds an empty list both after construction and before deserialization, so
 * readers can enumerate it without a null check even when a reply has no "data".
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Runtime.Serialization;

namespace GarvaRio.Code
{
    [DataContract]
    public class FacebookSearchData
    {
        [DataMember(Name="data",Order=1)]
        public List<FbSearchResult> Data { get; set; }
        [DataMember(Name = "paging", Order = 2)]
        public FbPaging Paging { get; set; }
        public FacebookSearchData()
        {
            Data = new List<FbSearchResult>();
        }
        /// <summary>
        /// The serializer runs no constructor, so a reply without "data" also starts with an empty list.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            Data = new List<FbSearchResult>();
        }
    }
    [DataContract]
    public class FbPaging
    { 
        [DataMember(Name="previous",Order=1)]
        public string Previous { get; set; }
        [DataMember(Name = "next", Order = 1)]
        public string Next { get; set; }
    }

    [DataContract]
    public class FbSearchResult
    {
        [DataMember(Name = "id", Order = 1)]
        public string ID { get; set; }
        [DataMember(Name = "message", Order = 2)]
        public string Text { get; set; }
        [DataMember(Name = "link", Order = 3)]
        public string Link { get; set; }
        [DataMember(Name = "from", Order = 4)]
        public FBFrom From { get; set; }
        /// <summary>
        /// Not a DataMember, so it is never read from or written to the reply; it is built on each
        /// get from the author's id, for example From.ID "123" gives the large-picture address for
        /// 123, and it is null when the reply had no "from".
        /// </summary>
        public string ProfileImageUrl
        {
            get
            {
                return From != null ? string.Format("http://graph.facebook.com/{0}/picture?type=large", From.ID) : null;
            }
        }
    }

    [DataContract]
    public class FBFrom
    {
        [DataMember(Name = "name", Order = 1)]
        public string Name { get; set; }
        [DataMember(Name = "id", Order = 2)]
        public string ID { get; set; }

        /// <summary>
        /// Has no DataMember attribute, so the serializer leaves it unset.
        /// </summary>
        public string category { get; set; }
    }
}
