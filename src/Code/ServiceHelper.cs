/*
 * Wraps the Galsara web service client so each call follows one pattern: a public method creates a
 * fresh GalsaraServiceClient, hooks that proxy's completion callback and starts the asynchronous
 * call. The callback packs the outcome into a DataEventArgs and raises the matching public event.
 * Results arrive only through these events, so callers must subscribe before calling. The helper
 * holds no state beyond its event subscribers, and a failed call shows up as IsSuccess false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using GarvaRio.GalsaraServiceReference;
using System.Collections.ObjectModel;
using Facebook.Schema;
using System.ComponentModel;

namespace GarvaRio.Code
{
    public class ServiceHelper
    {
        /// <summary>
        /// Raised when GetImage finishes; Data is null whenever IsSuccess is false.
        /// </summary>
        public event EventHandler<DataEventArgs<ObservableCollection<ImageInfo>>> GetImageCompleted;

        /// <summary>
        /// Each call builds its own proxy. The handler is attached before the call starts so that
        /// the completion reaches it.
        /// </summary>
        public void GetImage()
        {
            GalsaraServiceClient proxy = new GalsaraServiceClient();
            proxy.GetImagesCompleted += new EventHandler<GetImagesCompletedEventArgs>(ProxyGetImagesCompleted);
            proxy.GetImagesAsync();
        }

        private void ProxyGetImagesCompleted(object sender, GetImagesCompletedEventArgs e)
        {
            ObservableCollection<ImageInfo> data = null;
            // On an error or a cancellation, e.Result is not read and data stays null.
            if (e.Error == null && !e.Cancelled)
            {
             data = e.Result;
        }

            // The event is raised only when there are subscribers. IsSuccess is derived from data
            // alone, so a null result from the service also counts as a failure.
            if (GetImageCompleted != null)
            {
                GetImageCompleted(this, new DataEventArgs<ObservableCollection<ImageInfo>>()
                {
                    Data = data,
                    IsSuccess = data == null ? false : true
                });
            }
        }

        /// <summary>
        /// Data carries no value for this call and is always 0.
        /// </summary>
        public event EventHandler<DataEventArgs<int>> UpdateUserCompleted;

        public void UpdateUser(user user)
        {
            // The user is converted to the service's user type before any proxy exists. An
            // exception from this conversion reaches the caller synchronously, and no call is
            // made.
            var newUser = Utility.ConvertToDbUser(user);
            GalsaraServiceClient proxy = new GalsaraServiceClient();
            proxy.SaveUserInfoCompleted += new EventHandler<AsyncCompletedEventArgs>(ProxySaveUserInfoCompleted);
            proxy.SaveUserInfoAsync(newUser);
        }

        /// <summary>
        /// Like the feedback, this always raises the event and reports failure through IsSuccess.
        /// </summary>
        private void ProxySaveUserInfoCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (UpdateUserCompleted != null)
            {
                // IsSuccess is set from e.Error alone; e.Cancelled is not consulted here.
                UpdateUserCompleted(this, new DataEventArgs<int>()
                {
                    Data = 0,
                    IsSuccess = e.Error == null ? true : false
                });
            }
        }

        /// <summary>
        /// Raised when SendFeedback finishes. Data is always 0, so only IsSuccess carries
        /// information.
        /// </summary>
        public event EventHandler<DataEventArgs<int>> FeedbackSent;

        public void SendFeedback(Feedback feedback)
        {
            var proxy = new GalsaraServiceClient();
            proxy.AddFeedbackCompleted += new EventHandler<AsyncCompletedEventArgs>(ProxyAddFeedbackCompleted);
            proxy.AddFeedbackAsync(feedback);
        }

        /// <summary>
        /// This always raises the event and reports failure through IsSuccess.
        /// </summary>
        private void ProxyAddFeedbackCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (FeedbackSent != null)
            {
                FeedbackSent(this, new DataEventArgs<int>()
                {
                    Data = 0,
                    IsSuccess = e.Error == null ? true : false
                });
            }
        }

        
        /// <summary>
        /// Raised when GetTeams finishes, with the teams in Data or null on failure.
        /// </summary>
        public event EventHandler<DataEventArgs<ObservableCollection<Team>>> GetTeamsCompleted;
        public void GetTeams()
        {
            GalsaraServiceClient proxy = new GalsaraServiceClient();
            proxy.GetTeamsCompleted += new EventHandler<GetTeamsCompletedEventArgs>(proxy_GetTeamsCompleted);
            proxy.GetTeamsAsync();
        }

        /// <summary>
        /// As for the images, Data stays null on error or cancellation, and IsSuccess follows from
        /// that.
        /// </summary>
        private void proxy_GetTeamsCompleted(object sender, GetTeamsCompletedEventArgs e)
        {
            ObservableCollection<Team> data = null;
            if (e.Error == null && !e.Cancelled)
                data = e.Result;
            if (GetTeamsCompleted != null)
            {
                GetTeamsCompleted(this, new DataEventArgs<ObservableCollection<Team>>()
                {
                    Data = data,
                    IsSuccess = data == null ? false : true
                });
            }
        }

        /// <summary>
        /// Raised when GetAllMatches finishes, with every Schedule in Data or null on failure.
        /// </summary>
        public event EventHandler<DataEventArgs<ObservableCollection<Schedule>>> GetAllMatchesCompleted;
        public void GetAllMatches()
        {
            GalsaraServiceClient proxy = new GalsaraServiceClient();
            proxy.GetAllMatchesCompleted += new EventHandler<GetAllMatchesCompletedEventArgs>(proxy_GetAllMatchesCompleted);
            proxy.GetAllMatchesAsync();
        }

        /// <summary>
        /// Same rule as the teams callback.
        /// </summary>
        private void proxy_GetAllMatchesCompleted(object sender, GetAllMatchesCompletedEventArgs e)
        {
            ObservableCollection<Schedule> data = null;
            if (e.Error == null && !e.Cancelled)
                data = e.Result;
            if (GetAllMatchesCompleted != null)
            {
                GetAllMatchesCompleted(this, new DataEventArgs<ObservableCollection<Schedule>>()
                {
                    Data = data,
                    IsSuccess = data == null ? false : true
                });
            }
        }

        /// <summary>
        /// Unlike the other getters, Data here is a single Schedule rather than a collection.
        /// </summary>
        public event EventHandler<DataEventArgs<Schedule>> GetNextMatchCompleted;
        public void GetNextMatch()
        {
            GalsaraServiceClient proxy = new GalsaraServiceClient();
            proxy.GetNextMatchCompleted += new EventHandler<GetNextMatchCompletedEventArgs>(proxy_GetNextMatchCompleted);
            proxy.GetNextMatchAsync();
        }

        /// <summary>
        /// Same rule as the teams callback, so no match after now is reported as a failure.
        /// </summary>
        private void proxy_GetNextMatchCompleted(object sender, GetNextMatchCompletedEventArgs e)
        {
            Schedule data = null;
            if (e.Error == null && !e.Cancelled)
                data = e.Result;
            if (GetNextMatchCompleted != null)
            {
                GetNextMatchCompleted(this, new DataEventArgs<Schedule>()
                {
                    Data = data,
                    IsSuccess = data == null ? false : true
                });
            }
        }
    }

    /// <summary>
    /// Carries a call's result and a success flag.
    /// </summary>
    public class DataEventArgs<T> : EventArgs
    {
        /// <summary>
        /// These are plain backing fields, so setting Data or IsSuccess raises no notification.
        /// </summary>
        private T _data;

        public T Data
        {
            get { return _data; }
            set { _data = value; }
        }

        private bool _isSuccess;

        public bool IsSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }
    }
}
