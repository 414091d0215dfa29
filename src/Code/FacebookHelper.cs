/*
 * Wraps one Facebook browser session and the REST Api built from it in static members, so all
 * callers share a single login state, current user and friends list. The static constructor
 * creates the session and subscribes to its login and logout completions. LoginCompleted then
 * builds the Api object that every data call uses, so GetFriends, GetMyInfo, PostMessage and
 * GetNewsFeed can only run after a login has completed. Each async call hands its result to a
 * private callback, which stores the data, raises a static event and queues popup messages on the
 * UI dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Facebook.Rest;
using Facebook.Schema;
using Facebook.Session;
using GarvaRio.Controls;
using System.Windows;
using System.IO;
using System.Net;

namespace GarvaRio.Code
{
    public class FacebookHelper
    {
        /// <summary>
        /// Set to true only in LoginCompleted and back to false only in LogoutCompleted.
        /// </summary>
        public static bool IsLoggedIn { get; private set; }
        public static event EventHandler LoggedIn;
        public static event EventHandler LoggedOut;
        public static event EventHandler GetMainUserCompleted;
        public static event EventHandler GetFriendsCompleted;

        public static user LoggedInUser { get; private set; }
        public static ObservableCollection<user> Friends { get; private set; }

        private const string ApplicationKey = "YOUR_FACEBOOK_API_KEY";
        /// <summary>
        /// Null until LoginCompleted runs, and every data call dereferences it.
        /// </summary>
        private static Api _fb;
        static readonly BrowserSession BrowserSession;

        static FacebookHelper()
        {
            // The permissions requested at login cover both posting, used by PostMessage, and
            // reading the stream, used by GetNewsFeed.
            var perms = new[] { Facebook.Schema.Enums.ExtendedPermissions.publish_stream, Facebook.Schema.Enums.ExtendedPermissions.read_stream };
            BrowserSession = new BrowserSession(ApplicationKey, perms);
            BrowserSession.LoginCompleted += LoginCompleted;
            BrowserSession.LogoutCompleted += LogoutCompleted;
        }

        /// <summary>
        /// Always throws. This class learns of a login only through the session's LoginCompleted
        /// event.
        /// </summary>
        public static void Login()
        {
            throw new NotSupportedException("Login must be done from html to avoid popup blocker issues.");
        }

        public static void Logout()
        {
            BrowserSession.Logout();
        }

        public static void GetFriends()
        {
            // The result arrives in GetFriendsInfoCompleted, which replaces Friends and raises
            // GetFriendsCompleted.
            _fb.Friends.GetUserObjectsAsync(GetFriendsInfoCompleted, (object)null);
        }

        public void GetMyInfo()
        {
            // Its callback stores the first returned user as LoggedInUser.
            _fb.Users.GetInfoAsync(GetMyInfoCompleted, (object)null);
        }

        private static void LoginCompleted(object sender, EventArgs e)
        {
            // We now have a valid session key
            // Create a new API using this session
            _fb = new Api(BrowserSession);
            IsLoggedIn = true;
            // The event is raised with a null sender because the class is static. The null check
            // skips raising it when nothing has subscribed.
            if (LoggedIn != null)
            {
                LoggedIn(null, EventArgs.Empty);
            }
        }

        private static void LogoutCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Clearing the user here means code reading LoggedInUser after LoggedOut sees null.
            LoggedInUser = null;
            IsLoggedIn = false;
            if (LoggedOut != null)
            {
                LoggedOut(null, EventArgs.Empty);
            }
        }

        private static void GetMyInfoCompleted(IList<user> users, object state, Facebook.Utility.FacebookException e)
        {
            // Ensure we don't have an exception
            if (e == null)
            {
                // First throws InvalidOperationException on an empty list, so an empty reply stops
                // the callback here before any event is raised.
                LoggedInUser = users.First<user>();
                // Passes the fetched profile to ServiceHelper before subscribers are notified.
                new ServiceHelper().UpdateUser(LoggedInUser);
                // notify handlers
                if (GetMainUserCompleted != null)
                {
                    GetMainUserCompleted(null, EventArgs.Empty);
                }
                var data = new NotificationData
                {
                    Title = "Welcome",
                    Message = string.Format("Welcome {0}! wish you enjoy this site ...", LoggedInUser.first_name),
                    NotificationType = NotificationType.Success
                };
                // The popup belongs to MainPage's UI, so showing it is queued on the dispatcher
                // rather than done inside the callback.
                Deployment.Current.Dispatcher.BeginInvoke(() =>
                {
                    MainPage.NotificationPop.SetMessage(data);
                    MainPage.NotificationPop.Show();
                });
            }
        }

        private static void GetFriendsInfoCompleted(IList<user> users, object state, Facebook.Utility.FacebookException e)
        {
            // Ensure we don't have an exception
            if (e == null)
            {
                // When the call fails (e is not null), Friends keeps its previous value and no
                // event is raised.
                Friends = users.ToObservableCollection();
                if (GetFriendsCompleted != null)
                {
                    GetFriendsCompleted(null, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Raised by OnGetStream with the fetched stream in Results.
        /// </summary>
        public static event EventHandler<SearchBaseEventArgs<stream_data>> GetNewsFeedCompleted;

        public static void PostMessage(string message, string description, string caption)
        {
            // The attachment carries a fixed name, link and one image, plus the caller's
            // description and caption. The message argument becomes the post text.
            var at = new attachment();

            // Create a media collection
            List<attachment_media> mcoll = new List<attachment_media>();

            // Create an attachment
            var att = new attachment_media_image { href = "http://galsara-site.example", src = "http://upload.wikimedia.org/wikipedia/en/9/9e/Zakumi.jpg", type = attachment_media_type.image };
            mcoll.Add(att);

            at.name = "GALSARA";
            at.description = description;
            at.caption = caption;
            at.media = mcoll;
            at.href = "http://galsara-site.example";

            // Create the link and one news feed action
            var act = new Facebook.Schema.action_link
            {
                text = "View GALSARA",
                href = "http://galsara-site.example"
            };

            // A single action link is attached to the post.
            IList<Facebook.Schema.action_link> alinks = new List<Facebook.Schema.action_link>();
            alinks.Add(act);

            // OnStreamPublish reports the outcome.
            _fb.Stream.PublishAsync(message, at, alinks, null, 0, (OnStreamPublish), (object)null);
        }

        public static void GetNewsFeed(int maxNumber)
        {
            // For example, GetNewsFeed(20) asks for at most 20 stream items from the 30 days
            // before DateTime.Now.
            _fb.Stream.GetAsync(null, DateTime.Now.Subtract(TimeSpan.FromDays(30)), null, maxNumber, OnGetStream, null);
        }

        private static void OnGetStream(stream_data data, object state, Facebook.Utility.FacebookException e)
        {
            // Errors are dropped here, so GetNewsFeedCompleted is raised only on success.
            if (e == null)
            {
                if (GetNewsFeedCompleted != null)
                {
                    GetNewsFeedCompleted(null, new SearchBaseEventArgs<stream_data> { Results = data });
                }
            }
        }

        private static void wc_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {

        }

        /// <summary>
        /// Both outcomes show a popup through the dispatcher, and only the message text differs.
        /// </summary>
        private static void OnStreamPublish(string id, object state, Facebook.Utility.FacebookException e)
        {
            if (e == null)
            {
                Deployment.Current.Dispatcher.BeginInvoke(() =>
                {
                    MainPage.NotificationPop.SetMessage(new NotificationData { Message = "Your message is successfully posted in your wall." });
                    MainPage.NotificationPop.Show();
                });
            }
            else
            {
                Deployment.Current.Dispatcher.BeginInvoke(() =>
                {
                    MainPage.NotificationPop.SetMessage(new NotificationData { Message = "Oops! We could not post your message to facebook ... Try again later." });
                    MainPage.NotificationPop.Show();
                });
            }
        }
    }
}
