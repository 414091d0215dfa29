/*
 * Page whose four tab handlers start loading content into embedded controls. The Facebook and
 * Twitter tabs run their view model's GeneralSearchCommand with an empty string. The feed tab
 * downloads an RSS feed through FeedReaderModel. On load the Facebook tab is checked, so its
 * search runs first.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using GarvaRio.ViewModels;
using System.Windows.Media.Animation;

namespace GarvaRio
{
    public partial class News : Page
    {
        private static GalsaraPreloaer loaer;
        
        /// <summary>
        /// Gets the Preloader for the news page.
        /// </summary>
        public static GalsaraPreloaer Loaer
        {
            get { return loaer; }
            private set { loaer = value; }
        }
        public News()
        {
            InitializeComponent();
            // The static property always points to the preloader of the most recently constructed
            // News page.
            Loaer = Preloaer;
            Loaded += new RoutedEventHandler(Info_Loaded);
        }

        // Executes when the page is loaded.
        private void Info_Loaded(object sender, RoutedEventArgs e)
        {
            NavFacebook.IsChecked = true;
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
           
        }



        /// <summary>
        /// The as-cast gives null unless the control's DataContext is a FacebookSearchModel.
        /// </summary>
        private void NavFacebook_Checked(object sender, RoutedEventArgs e)
        {
            (FBSearch.LayoutRoot.DataContext as FacebookSearchModel).GeneralSearchCommand.Execute("");
            
        }

        private void NavTwitter_Checked(object sender, RoutedEventArgs e)
        {
            (TwittSearch.LayoutRoot.DataContext as TwitterSearchModel).GeneralSearchCommand.Execute("");          
        }

        private void NavGALSARA_Checked(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Every time this tab is checked, the same fixed feed is downloaded again.
        /// </summary>
        private void NavFeed_Checked(object sender, RoutedEventArgs e)
        {
            (FeedCtrl.LayoutRoot.DataContext as FeedReaderModel).DownloadFeed("http://www.fifa.com/worldcup/news/rss.xml");
        }


    }
}
