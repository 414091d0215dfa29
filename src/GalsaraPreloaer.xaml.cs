/*
 * Code-behind for a preloader control that starts its CircularPreloader storyboard once the
 * control has loaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace GarvaRio
{
    public partial class GalsaraPreloaer : UserControl
    {
        public GalsaraPreloaer()
        {
            InitializeComponent();
            // The storyboard waits for Loaded so that it begins after the control is in the visual
            // tree.
            this.Loaded += new RoutedEventHandler(GalsaraPreloaer_Loaded);
        }

        private void GalsaraPreloaer_Loaded(object sender, RoutedEventArgs e)
        {
            CircularPreloader.Begin();
        }
    }
}
