/*
 * Pages through Twitter search results four tweets at a time, fetching twenty-tweet search pages
 * on demand into the GeneralSearchResult buffer. A search resets the buffer and requests page 1.
 * Stepping forward slices the next page from the buffer and, when that slice is short, requests
 * the search page holding its first tweet. Each completed search is appended after old tweets are
 * trimmed past 200, and a short visible page is refilled. _currentPage and _dropped together map
 * visible pages onto positions in the full search.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Browser;
using GarvaRio.Code;
using System.Windows;
using Facebook;

namespace GarvaRio.ViewModels
{
    public class TwitterSearchModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Filled in order with the search text, results per request and page number; pages hold
        /// SearchPageSize tweets and are numbered from 1.
        /// </summary>
        private const string SearchApi = "http://search.twitter.com/search.json?q={0}&rpp={1}&page={2}";
        private const int SearchPageSize = 20;
        /// <summary>
        /// Tweets per visible page; CurrentResult is page _currentPage of the buffer, counted from
        /// 0.
        /// </summary>
        private const int PageSize = 4;
        private readonly GenericSearch<TwitterSearchData> _twitterSearch;
        private int _currentPage;
        /// <summary>
        /// Tweets emptied from the front of the buffer, so page 0 starts this many tweets into the search.
        /// </summary>
        private int _dropped;
        /// <summary>
        /// Kept between calls, so paging, and a search given an empty or non-string keyword, reuse
        /// the last term.
        /// </summary>
        private string searchString;
        public bool IsLoggedIn { get { return false; } }
        public TwitterSearchModel()
        { 
            _twitterSearch = new GenericSearch<TwitterSearchData>(SearchApi);
             _twitterSearch.SearchCompleted += TwitterSearchSearchCompleted;
            searchString = "Zakumi";

            CurrentResult = new List<TwitterSearchResult>();
            GetNextResultSetCommand = new DelegateCommand(GetNextGeneralSearch, s => true);
            GetPreviousResultSetCommand = new DelegateCommand(GetPrevGeneralSearch, s => true);
            GeneralSearchCommand = new DelegateCommand(GeneralSearch, s => true);

            GeneralSearchResult = new TwitterSearchData { Results = new List<TwitterSearchResult>() };

        }

        void TwitterSearchSearchCompleted(object sender, SearchBaseEventArgs<TwitterSearchData> e)
        {
            // Hides, on the UI thread, the loading indicator that was shown when the request was
            // made.
            Deployment.Current.Dispatcher.BeginInvoke(() => News.Loaer.Visibility = Visibility.Collapsed);
            AdjustSearchResults(e.Results);
        }

        public List<TwitterSearchResult> CurrentResult { get; private set; }
        public ICommand GetNextResultSetCommand { get; private set; }
        public ICommand GetPreviousResultSetCommand { get; private set; }
        public ICommand GeneralSearchCommand { get; private set; }
        public TwitterSearchData GeneralSearchResult { get; private set; }
        private void GetNextGeneralSearch(object o)
        {
            _currentPage++;
            
            // Slices page _currentPage from the buffer; for example, page 2 takes buffered tweets
            // 8 to 11.
            CurrentResult = GeneralSearchResult.Results.Skip(_currentPage * PageSize).Take(PageSize).ToList();
            // A short page means the buffer ran out, so the search page holding this page's first
            // tweet is requested while the partial page is still shown.
            if (CurrentResult.Count < PageSize)
            {
                // Example: with 20 buffered tweets and none dropped, moving to page 5 gives an
                // empty slice and requests search page (0 + 5*4)/20 + 1 = 2.
                _twitterSearch.Search(this.searchString, SearchPageSize, (_dropped + _currentPage * PageSize) / SearchPageSize + 1);
                Deployment.Current.Dispatcher.BeginInvoke(() => News.Loaer.Visibility = Visibility.Visible);
            }
            Deployment.Current.Dispatcher.BeginInvoke(() => NotifyPropertyChanged("CurrentResult"));
        }

        private void GetPrevGeneralSearch(object o)
        {
            // Stops at page 0, so tweets emptied by trimming can't be paged back to; going back
            // never makes a request.
            if (_currentPage > 0)
            {
                _currentPage--;

                CurrentResult = GeneralSearchResult.Results.Skip(_currentPage * PageSize).Take(PageSize).ToList();
                Deployment.Current.Dispatcher.BeginInvoke(() => NotifyPropertyChanged("CurrentResult"));
            }
        }

        private void AdjustSearchResults(TwitterSearchData res)
        {

            // Past 200 buffered tweets the pages before the current one are emptied before
            // appending, keeping memory bounded; the current page becomes page 0.
            if (GeneralSearchResult.Results.Count > 200)
            {
                // Math.Min caps the range when the current page starts past the buffer's end.
                // Example: 220 buffered tweets on page 55 give earlier = 220, so the buffer
                // empties, _dropped grows by 220, and the arriving tweets start page 0.
                int earlier = Math.Min(_currentPage * PageSize, GeneralSearchResult.Results.Count);
                GeneralSearchResult.Results.RemoveRange(0, earlier);
                _dropped += earlier;
                _currentPage = 0;
            }


            GeneralSearchResult.Results.AddRange(res.Results);
            // Only a short visible page is refilled, so a full page stays put while results arrive
            // behind it.
            if(CurrentResult.Count < PageSize)
            {
                CurrentResult = GeneralSearchResult.Results.Skip(_currentPage * PageSize).Take(PageSize).ToList();
            }
            Deployment.Current.Dispatcher.BeginInvoke(() => NotifyPropertyChanged("GeneralSearchResult", "CurrentResult"));
            
            
        }

        public void GeneralSearch(object keywords)
        {
            // A null, empty or non-string keyword keeps the previous search term.
            if (keywords is string && !string.IsNullOrEmpty(keywords.ToString()))
                searchString = keywords.ToString();


            // Clearing both lists and zeroing the page and drop counts restarts paging at the
            // first tweet of the new search.
            GeneralSearchResult.Results.Clear();
            CurrentResult.Clear();
            _currentPage = 0;
            _dropped = 0;
            Deployment.Current.Dispatcher.BeginInvoke(() => NotifyPropertyChanged("GeneralSearchResult", "CurrentResult"));


            // Results arrive through SearchCompleted, which appends them and fills page 0.
            _twitterSearch.Search(this.searchString, SearchPageSize, 1);
            Deployment.Current.Dispatcher.BeginInvoke(() => News.Loaer.Visibility = Visibility.Visible);
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        void NotifyPropertyChanged(params string[] info)
        {
            foreach (var i in info)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(i));
            }
        }
        #endregion
    }
}
