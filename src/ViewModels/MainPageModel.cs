/*
 * Tracks Facebook sign-in for the main page by subscribing to FacebookHelper's static events and
 * turning them into login-panel changes and binding updates. A LoggedIn event requests the user's
 * own profile. When that completes, the login panel is hidden, IsLoggedIn and Fb are re-announced,
 * and the friends list is requested. A LoggedOut event shows the login panel again and
 * re-announces the same two properties.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using GarvaRio.Code;
using Facebook;
using System.Windows.Browser;
using System.Windows;

namespace GarvaRio.ViewModels
{
    public class MainPageModel : INotifyPropertyChanged
    {
        #region Properties
        public ICommand LogoutCommand { get; private set; }

        public FacebookHelper Fb { get; private set; }
        #endregion

        #region Constructor
        public MainPageModel()
        {
            // A failure while creating the helper or subscribing is swallowed; the command is
            // still created and the login panel is still shown.
            try
            {
                Fb = new FacebookHelper();
                FacebookHelper.LoggedIn += FbLoggedIn;
                FacebookHelper.LoggedOut += FbLoggedOut;
                FacebookHelper.GetMainUserCompleted += Fb_GetMainUserCompleted;
            }
            catch (Exception)
            {
                
                
            }
            LogoutCommand = new DelegateCommand(Logout, s => true);
            HtmlHelper.ShowLogin();
        }

        private void Logout(object s)
        {
            FacebookHelper.Logout();
        }

        private void Fb_GetMainUserCompleted(object sender, EventArgs e)
        {
            HtmlHelper.HideLogin();
            // Queued on the UI dispatcher so bound controls update on the UI thread, whichever
            // thread completed the request.
            Deployment.Current.Dispatcher.BeginInvoke(()=>NotifyPropertyChanged("IsLoggedIn", "Fb"));
            GetFriends();
        }
        #endregion

        #region Private Methods
        private void FbLoggedOut(object sender, EventArgs e)
        {
            HtmlHelper.ShowLogin();
            Deployment.Current.Dispatcher.BeginInvoke(()=>NotifyPropertyChanged("IsLoggedIn", "Fb"));

        }
        private void FbLoggedIn(object sender, EventArgs e)
        {
            GetMyProfile();
        }     
        private void GetMyProfile()
        {
            Fb.GetMyInfo();
            
        }
        private void GetFriends()
        {
            FacebookHelper.GetFriends();
        }
        #endregion
        public bool IsLoggedIn
        {
            get
            {
                // Derived on each read from the helper's static user, so bindings see a change
                // only through the notifications above.
                return FacebookHelper.LoggedInUser != null;
            }
        }
        #region INotifyPropertyChanged Members

        /// <summary>
        /// Starts with an empty handler so the event can be raised without a null check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        void NotifyPropertyChanged(params string [] info)
        {
            foreach (var i in info)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(i));
            }
        }
        #endregion
    }

}
