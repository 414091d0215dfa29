/*
 * Shows a notification panel that moves between the "Open" and "Close" visual states and closes
 * itself after a fixed time. Show switches to "Open" on the UI dispatcher, hides the login through
 * HtmlHelper and starts the close timer. Hide reverses this, and shows the login again only when
 * FacebookHelper reports no login. ShowWithDelay starts a second timer that calls Show, and Show
 * stops that timer, so each delayed open fires once. SetMessage binds the data whose internal link
 * the link click navigates to.
 */
namespace GarvaRio.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using GarvaRio.Code;

    public partial class NotificationPopup : UserControl
    {
        const int PopupOpenTimeInMiliSec = 4500;
        readonly DispatcherTimer _timer;
        readonly DispatcherTimer _delayTimer;
        bool _isOpen;
        bool _isMouseOnTop = false;

        NotificationData _notificationData;


        public NotificationPopup()
        {
            InitializeComponent();
            // Both timers use the same 4500 ms, so a delayed show waits 4.5 s and an opened popup
            // closes about 4.5 s later.
            _timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(PopupOpenTimeInMiliSec) };
            _timer.Tick += (s, e) => Hide();

            _delayTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(PopupOpenTimeInMiliSec) };
            _delayTimer.Tick += (s, e) => Show();

            this.ExpandBtn.Click += (s, e) => Toggle();
            ContentGrid.MouseEnter += (s, e) => _isMouseOnTop = true;
            ContentGrid.MouseLeave += (s, e) => _isMouseOnTop = false;

        }

        private void Toggle()
        {
            if (_isOpen)
            {
                Hide();
            }
            else
            {
                Show();
            }
        }
        public void Show()
        {
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                VisualStateManager.GoToState(this, "Open", true);
                HtmlHelper.HideLogin();
                _timer.Start();
                if (_delayTimer.IsEnabled) _delayTimer.Stop();
                _isOpen = true;
            });
        }
        public void Hide()
        {
            // While the pointer is over the content, Hide does nothing and leaves the close timer
            // running, so the popup closes on the first tick after the pointer leaves.
            if (!_isMouseOnTop)
            {
                VisualStateManager.GoToState(this, "Close", true);
                if (!FacebookHelper.IsLoggedIn)
                    HtmlHelper.ShowLogin();
                _timer.Stop();
                _isOpen = false;
            }
        }

        public void SetMessage(NotificationData data)
        {
            DataContext = data;
            _notificationData = data;
        }

        public void RemoveMessage(NotificationData data)
        {
            this.DataContext = null;
        }

        private void InternalLinkClick(object sender, RoutedEventArgs e)
        {
            if (_notificationData != null)
            {
                ((MainPage)Application.Current.RootVisual).MainFrame.Navigate(new Uri(_notificationData.InternalLink.Url, UriKind.Relative));
            }
        }

        internal void ShowWithDelay()
        {
            _delayTimer.Start();
        }
    }
}
