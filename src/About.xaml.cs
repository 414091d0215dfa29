/*
 * Page with tab-style navigation and two dialogs. Checking a tab's radio button moves the page to
 * a visual state named after that control. A feedback form opens in a GalsaraWindow. A message
 * dialog posts to Facebook through FacebookHelper, but only once the user is logged in; otherwise
 * MainPage.NotificationPop shows a warning instead.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using GarvaRio.Views;
using GarvaRio.Code;
using GarvaRio.Controls;

namespace GarvaRio
{
    public partial class About : Page
    {
        public About()
        {
            InitializeComponent();
            // The default tab is not chosen here; About_Loaded checks RBGeneral once the page has
            // loaded.
            Loaded += new RoutedEventHandler(About_Loaded);
        }

        private void About_Loaded(object sender, RoutedEventArgs e)
        {
            RBGeneral.IsChecked = true;
        }


        private void NavigationTabSelected(object sender, RoutedEventArgs e)
        {
            var current = sender as Control;
            
            // The state name is the sender's Name plus "State", so a control named RBFaq selects
            // "RBFaqState". The page must define a state with that exact name, or GoToState
            // returns false and the view stays unchanged.
            VisualStateManager.GoToState(this, current.Name + "State", true);
            
        }

        private void ShowFeedback(object sender, RoutedEventArgs e)
        {
            var feedbackWindow = new GalsaraWindow();
            feedbackWindow.VerticalAlignment = VerticalAlignment.Top;
            // The zero alignment offset plus a 170-pixel top margin keeps the dialog near the top
            // of the page.
            feedbackWindow.Margin = new Thickness(0, 170, 0, 0);
            
            var feedback = new Feedback();           
			
			feedbackWindow.Content = feedback;
			
            // Both buttons only close the dialog through DialogResult; nothing here reads what was
            // entered in the form.
            feedback.CancelButton.Click += ((s, a) => feedbackWindow.DialogResult = false);
            feedback.OKButton.Click += ((s, a) => feedbackWindow.DialogResult = true);
            feedbackWindow.Show();
        }

        private void ShowFaq(object sender, RoutedEventArgs e)
        {
            // Switches tabs by checking RBFaq, not by going to the state directly.
            RBFaq.IsChecked = true;
        }

        private void PostToFacebook(object sender, RoutedEventArgs e)
        {
            if (!FacebookHelper.IsLoggedIn)
            {
                MainPage.NotificationPop.SetMessage(new NotificationData()
                {
                    Message = "Uh-Oh! You need to connect with facebook to use this feature."
                });
                MainPage.NotificationPop.Show();
                // Return early so the post dialog never opens without a Facebook session.
                return;
            }
            else
            {
                OpenPostFavTeamWindow();
            }
        }

        private void OpenPostFavTeamWindow()
        {
            var sft = new FacebookMessage();          
            var win = new GalsaraWindow()
            {
                VerticalAlignment = VerticalAlignment.Top,
                Margin = new Thickness(0, 70, 0, 0),
                Style = Application.Current.Resources["GalsaraChildWindowFlatStyle"] as Style,
                Content = sft
            };
            win.Show();
            // Handlers are attached after Show, which does not wait for the dialog to close.
            sft.OKButton.Click += ((s,e)=>
                {
                    // With an empty message, OK does nothing and the dialog stays open.
                    if(!string.IsNullOrEmpty(sft.Message))
                    {
                        Post(sft.Message);
                        win.DialogResult = true;
                    }
                    
                });
            sft.CancelButton.Click += ((s, e) =>
                {
                    win.DialogResult = false;
                });
        }

        private void Post(string message)
        {
            string attachmentText = "Zakumi fan club";
            string attachmentCaption = "\nGALSARA is a hobby website developed in the theme of FIFA world cup 2010. You can get results, schedules, news and lot more ...";
            // Arguments go in this order: the user's message, the fixed caption, then the fixed
            // attachment text.
            FacebookHelper.PostMessage(message,attachmentCaption,attachmentText);
           
        }

    }
}
