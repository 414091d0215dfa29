// Stand-in for the Facebook developer toolkit, a sign-in and social service that cannot be had
// here. The session logs in when the host page's login button calls it; the user, the friends
// and the stream come from facebook.txt beside this assembly; posts are kept in memory.
// Results come back on another thread, as the toolkit's did.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Browser;
using Facebook.Schema;
using Facebook.Session;
using Facebook.Utility;

namespace Facebook.Schema
{
    public class user
    {
        public long? uid { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
    }

    public class stream_data
    {
        public stream_posts posts { get; set; }
    }

    public class stream_posts
    {
        public List<stream_post> stream_post { get; set; }
    }

    public class stream_post
    {
        public string post_id { get; set; }
        public long actor_id { get; set; }
        public DateTime created_time { get; set; }
        public string message { get; set; }
        public attachment attachment { get; set; }
        public IList<action_link> action_links { get; set; }
    }

    public class attachment
    {
        public string name { get; set; }
        public string description { get; set; }
        public string caption { get; set; }
        public string href { get; set; }
        public List<attachment_media> media { get; set; }
    }

    public enum attachment_media_type { image }

    public class attachment_media
    {
        public attachment_media_type type { get; set; }
    }

    public class attachment_media_image : attachment_media
    {
        public string href { get; set; }
        public string src { get; set; }
    }

    public class action_link
    {
        public string text { get; set; }
        public string href { get; set; }
    }
}

namespace Facebook.Schema.Enums
{
    public enum ExtendedPermissions { publish_stream, read_stream }
}

namespace Facebook.Utility
{
    public class FacebookException : Exception
    {
        public FacebookException(string message) : base(message) { }
    }
}

namespace Facebook.Session
{
    public class BrowserSession
    {
        /// <summary>
        /// Both arguments are ignored in this stub, while the toolkit's session uses the
        /// application key and the requested permissions when it signs the user in.
        /// </summary>
        public BrowserSession(string applicationKey, Schema.Enums.ExtendedPermissions[] permissions)
        {
            HtmlPage.RegisterScriptableObject("FacebookLogin", this);
        }

        public event EventHandler LoginCompleted;
        public event EventHandler<AsyncCompletedEventArgs> LogoutCompleted;

        /// <summary>Called by the host page's script when its login button has signed the user in.</summary>
        [ScriptableMember]
        public void LoggedIn()
        {
            if (LoginCompleted != null) LoginCompleted(this, EventArgs.Empty);
        }

        public void Logout()
        {
            if (LogoutCompleted != null) LogoutCompleted(this, new AsyncCompletedEventArgs(null, false, null));
        }
    }
}

namespace Facebook.Rest
{
    public delegate void UsersCallback(IList<user> users, object state, FacebookException e);

    public delegate void StreamGetCallback(stream_data data, object state, FacebookException e);

    public delegate void StreamPublishCallback(string id, object state, FacebookException e);

    public class Api
    {
        /// <summary>
        /// The session is ignored in this stub; the toolkit's Api makes its calls on behalf of that
        /// session.
        /// </summary>
        public Api(BrowserSession session) { }
        public Users Users { get; } = new Users();
        public Friends Friends { get; } = new Friends();
        public Stream Stream { get; } = new Stream();
    }

    /// <summary>The service's data: read once from facebook.txt.</summary>
    internal static class Network
    {
        internal static readonly user Me;
        internal static readonly List<user> Friends = new List<user>();
        internal static readonly List<stream_post> Posts = new List<stream_post>();

        static Network()
        {
            var file = Path.Combine(Path.GetDirectoryName(typeof(Network).Assembly.Location), "facebook.txt");
            foreach (var f in File.ReadAllLines(file).Where(l => !l.StartsWith("#")).Select(l => l.Split('|')))
            {
                if (f[0] == "post")
                    Posts.Add(new stream_post { post_id = "p" + Posts.Count, actor_id = long.Parse(f[1]), created_time = DateTime.Now.AddHours(-int.Parse(f[2])), message = f[3] });
                else
                {
                    var u = new user { uid = long.Parse(f[1]), first_name = f[2], last_name = f[3] };
                    if (f[0] == "user") Me = u; else Friends.Add(u);
                }
            }
        }

        internal static void Answer(Action callback) { ThreadPool.QueueUserWorkItem(s => callback()); }
    }

    public class Users
    {
        public void GetInfoAsync(UsersCallback callback, object state)
        {
            Network.Answer(() => callback(new List<user> { Network.Me }, state, null));
        }
    }

    public class Friends
    {
        public void GetUserObjectsAsync(UsersCallback callback, object state)
        {
            Network.Answer(() => callback(Network.Friends.ToList(), state, null));
        }
    }

    public class Stream
    {
        /// <summary>The stream's posts since startTime (and until endTime), newest first, at most limit.</summary>
        public void GetAsync(List<long> sourceIds, DateTime startTime, DateTime? endTime, int limit, StreamGetCallback callback, object state)
        {
            // sourceIds is ignored in this stub, so every kept post is searched, whereas the
            // toolkit's stream call limits the results to the given sources.
            List<stream_post> posts;
            lock (Network.Posts)
                posts = Network.Posts.Where(p => p.created_time >= startTime && (endTime == null || p.created_time <= endTime))
                    .OrderByDescending(p => p.created_time).Take(limit).ToList();
            Network.Answer(() => callback(new stream_data { posts = new stream_posts { stream_post = posts } }, state, null));
        }

        /// <summary>Adds the user's post, with its attachment and action links, to the stream; gives its id.</summary>
        public void PublishAsync(string message, attachment attachment, IList<action_link> actionLinks, long? targetId, long uid, StreamPublishCallback callback, object state)
        {
            // targetId and uid are ignored in this stub, so a post always goes on the signed-in
            // user's own wall, while the toolkit can publish to the given target.
            var post = new stream_post { actor_id = Network.Me.uid.Value, created_time = DateTime.Now, message = message, attachment = attachment, action_links = actionLinks };
            lock (Network.Posts)
            {
                post.post_id = "p" + Network.Posts.Count;
                Network.Posts.Add(post);
            }
            Console.WriteLine("[facebook] posted on the wall: " + message);
            Network.Answer(() => callback(post.post_id, state, null));
        }
    }
}
