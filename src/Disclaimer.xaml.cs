/*
 * Code-behind for the disclaimer control; its click handler opens a new Feedback form inside a
 * GalsaraWindow.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using GarvaRio.Views;

namespace GarvaRio
{
    public partial class Disclaimer : UserControl
    {
        public Disclaimer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each click builds a fresh window and form, so no state carries over from an earlier
        /// dialog.
        /// </summary>
        private void FeedbackClick(object sender, RoutedEventArgs e)
        {
            GalsaraWindow feedbackWindow = new GalsaraWindow();
            feedbackWindow.VerticalAlignment = VerticalAlignment.Top;
            feedbackWindow.Margin = new Thickness(0, 170, 0, 0);
            Feedback f = new Feedback();
            feedbackWindow.Content = f;
            // Cancel sets the result to false and OK to true; the handlers capture this click's
            // window.
            f.CancelButton.Click += new RoutedEventHandler((s, a) => feedbackWindow.DialogResult = false);
            f.OKButton.Click += new RoutedEventHandler((s, a) => feedbackWindow.DialogResult = true);
            feedbackWindow.Show();
        }
    }
}
