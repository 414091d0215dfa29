using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows;

namespace GarvaRio.Code
{
    /// <summary>
    /// Data contract for a microblog search response; only the "results" array is mapped, other
    /// fields in the payload are ignored.
    /// </summary>
    [DataContract]
    public class TwitterSearchData
    {
        [DataMember(Name = "results")]
        public List<TwitterSearchResult> Results { get; set; }

        /// <summary>
        /// Starts with an empty list so callers can enumerate Results even when the payload carries
        /// no "results" member; the serializer runs no constructor, so it starts the same way below.
        /// </summary>
        public TwitterSearchData()
        {
            Results = new List<TwitterSearchResult>();
        }

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            Results = new List<TwitterSearchResult>();
        }
    }

    [DataContract]
    public class TwitterSearchResult
    {
        [DataMember(Name = "text", Order = 0)]
        public string Text { get; set; }

        /// <summary>
        /// Nullable because a result addressed to nobody carries no recipient id.
        /// </summary>
        [DataMember(Name = "to_user_id", Order = 1)]
        public long? ToUserId { get; set; }

        [DataMember(Name = "from_user", Order = 2)]
        public string FromUser { get; set; }

        /// <summary>
        /// Ids are 64-bit; an int here would overflow on large values.
        /// </summary>
        [DataMember(Name = "id", Order = 3)]
        public long Id { get; set; }

        [DataMember(Name = "from_user_id", Order = 4)]
        public long? FromUserId { get; set; }

        [DataMember(Name = "iso_language_code", Order = 5)]
        public string IsoLanguageCode { get; set; }

        [DataMember(Name = "profile_image_url", Order = 6)]
        public string ProfileImageUrl { get; set; }

        [DataMember(Name = "created_at", Order = 7)]
        public string CreatedAt { get; set; }
    }
}
