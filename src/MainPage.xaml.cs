/*
 * Hosts the page frame and its navigation radio buttons, and keeps the two in step. Choosing a tab
 * navigates the frame to the URI in that button's Tag, and each completed navigation checks the
 * tab whose Tag matches the new URI. Once loaded, the page publishes its notification popup
 * through a static property. It then shows a message whenever navigation fails, and a pointer to
 * the about page when IsolatedStorageHelper reports a first visit. Feedback and disclaimer dialogs
 * are also opened from here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using GarvaRio.Code;
using System.Windows.Browser;
using Facebook;
using GarvaRio.ViewModels;
using GarvaRio.Views;
using GarvaRio.Controls;
using GarvaRio.Vectors;
using System.IO.IsolatedStorage;

namespace GarvaRio
{
    public partial class MainPage : UserControl
    {
        /// <summary>
        /// Static so other code can reach the popup; it stays null until the page's Loaded handler
        /// assigns it.
        /// </summary>
        public static NotificationPopup NotificationPop { get; private set; }

        public MainPage()
        {
            InitializeComponent();
            Loaded += MainPage_Loaded;

        }

        private void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            NotificationPop = Notification;
            // Every failed navigation in the frame reuses the shared popup to show the same fixed
            // message after a delay.
            MainFrame.NavigationFailed += (s, d) =>
                                              {
                                                  NotificationPop.SetMessage(new NotificationData
                                                                                 {
                                                                                     Message = "Oops! They scored a goal against us! Refresh your browser if its all broken."
                                                                                 });
                                                  NotificationPop.ShowWithDelay();
                                              };

            // The user is marked as existing as soon as IsFirstTime returns true, before the
            // about-page link is shown.
            if (IsolatedStorageHelper.IsFirstTime())
            {
                IsolatedStorageHelper.SetExistingUser();
                NotificationPop.SetMessage(new NotificationData
                                               {
                                                   InternalLink = new InternalLink { Name = "about page", Url = "about" },
                                                    Message = "First time here? Check out the"
                                               });
                NotificationPop.ShowWithDelay();
            }
        }

        private void NavigationTabSelected(object sender, RoutedEventArgs e)
        {
            // Each tab's Tag holds the relative URI of its page; a sender without a Tag throws
            // here.
            var button = sender as Control;
            MainFrame.Navigate(new Uri(button.Tag.ToString(), UriKind.Relative));
        }

        private void MainFrame_Navigated(object sender, NavigationEventArgs e)
        {
            
            // Checks the first radio button whose Tag is similar to the new URI, so navigation not
            // started by a tab still moves the selection. Any exception while matching, such as
            // from a child that is not a RadioButton, is ignored and leaves the selection as it
            // was.
            try
            {
                foreach (UIElement child in NavHolder.Children)
                {
                    RadioButton b = child as RadioButton;
                    if(Utility.IsSimilarUrl(b.Tag.ToString(), e.Uri.ToString()))
                    {
                        if (!(b.IsChecked ?? false))
                            b.IsChecked = true;
                        break;
                    }
                }
            }
            catch(Exception)
            {}
        }

        private void FeedbackClick(object sender, RoutedEventArgs e)
        {
            // The margin offsets the centered dialog downward; its Cancel and OK buttons report
            // the outcome through the window's DialogResult.
            var feedbackWindow = new GalsaraWindow
                                     {
                                         VerticalAlignment = VerticalAlignment.Center,
                                        Margin = new Thickness(0, 170, 0, 0)
                                     };
            var feedback = new Feedback();
               feedbackWindow.Content = feedback;
                feedback.CancelButton.Click += (s, a) => feedbackWindow.DialogResult = false;
                feedback.OKButton.Click += (s, a) => feedbackWindow.DialogResult = true;
            feedbackWindow.Show();
        }

        private void DisplayDisclaimer(object sender, MouseButtonEventArgs e)
        {
            GalsaraWindow disclaimerWindow = new GalsaraWindow
                                             {
                                                 Content = new Disclaimer(),
                                                 VerticalAlignment = VerticalAlignment.Center,
                                                 Margin = new Thickness(0, 70, 0, 0)
                                             };

            disclaimerWindow.Show();
        }
    }
}
