using System.Windows;
using System.Windows.Controls;

namespace GarvaRio
{
    public partial class GalsaraWindow : ChildWindow
    {
        public GalsaraWindow()
        {
            InitializeComponent();
        }

        // Executes when the user clicks OK button.
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the child window; true reports acceptance and false, set
            // below, reports cancellation.
            DialogResult = true;
        }

        // Executes when the user clicks Cancel button.
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
