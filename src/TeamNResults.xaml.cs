/*
 * Code-behind for a navigation page that builds its XAML layout in the constructor; its
 * OnNavigatedTo override runs no work when the page is reached.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using GarvaRio.ViewModels;

namespace GarvaRio
{
    public partial class TeamNResults : Page
    {
        public TeamNResults()
        {
            InitializeComponent();
        }

        // Executes when the user navigates to this page.
        protected override void OnNavigatedTo(NavigationEventArgs e)
            {
            
            }
        }
}
