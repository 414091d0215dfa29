/*
 * Feeds two paged lists to the view: Facebook post search results and filtered posts from the news
 * feed. A search goes out through GenericSearch with the SearchApi URL, and each reply is appended
 * to GeneralSearchResult.Data, from which CurrentResult is cut four posts at a time. Going past
 * the held posts fetches the next page from the reply's paging link. The news feed is requested
 * through FacebookHelper, filtered by keyword on arrival and cut into CurrentFriendPost the same
 * way. The commands drive both flows, and property changes are raised through the UI dispatcher,
 * where the loading indicator News.Loaer is also shown and hidden.
 */
namespace GarvaRio.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using Facebook;
    using Facebook.Schema;
    using GarvaRio.Code;

    public class FacebookSearchModel : INotifyPropertyChanged
    {
        #region Private Routed Commands

        private ICommand getNextResultSetCommand;

        private ICommand getPreviousResultSetCommand;

        private ICommand generalSearchCommand;
        private ICommand getFriendsUpateCommand;
        private ICommand getNextFriendsUpateCommand;
        private ICommand getPreviousFriendsUpateCommand;

        #endregion

        #region Private const

        /// <summary>
        /// {0} takes the keywords; each request asks for 8 posts, which fills at most two local
        /// pages of PageSize.
        /// </summary>
        const string SearchApi = "https://graph.facebook.com/search?q={0}&type=post&limit=8";
        /// <summary>
        /// Both the search results and the friends' posts are shown four at a time.
        /// </summary>
        const int PageSize = 4;

        #endregion

        #region private variable

        private readonly GenericSearch<FacebookSearchData> _facebookSearch;

        /// <summary>
        /// Used when GeneralSearch gets no non-empty string, so a search with no argument searches
        /// for this.
        /// </summary>
        private string _keywords = "Fifa";

        /// <summary>
        /// Index of the search page on view within GeneralSearchResult.Data; reset to 0 by a new
        /// search or by a trim of old data.
        /// </summary>
        private int _currentPage = 0;
        /// <summary>
        /// Last valid friends' page index, -1 when the filtered feed is empty.
        /// </summary>
        private int _totalFriendPage = 0;

        private int _currentFriendPage;
        private FacebookSearchData generalSearchResult;
        private List<FbSearchResult> currentResult;
        private ObservableCollection<FriendPost> currentFriendPost;
        /// <summary>
        /// Filtered feed from the last news-feed reply; AdjustPages slices it into
        /// CurrentFriendPost.
        /// </summary>
        List<stream_post> _friendsPost;
        #endregion

        #region ctor

        public FacebookSearchModel()
        {
            _keywords = "Fifa";
            _facebookSearch = new GenericSearch<FacebookSearchData>(SearchApi);
            _facebookSearch.SearchCompleted += FacebookSearchSearchCompleted;
            FacebookHelper.GetNewsFeedCompleted += FacebookHelper_GetNewsFeedCompleted;
            CurrentResult = new List<FbSearchResult>();

            // Every canExecute returns true; the paging methods check their own bounds instead.
            GetNextResultSetCommand = new DelegateCommand(GetNextGeneralSearch, s => true);
            GetPreviousResultSetCommand = new DelegateCommand(GetPrevGeneralSearch, s => true);
            GeneralSearchCommand = new DelegateCommand(GeneralSearch, s => true);
            GetFriendsUpateCommand = new DelegateCommand(GetFriendsPost, s => true);
            GetNextFriendsUpateCommand = new DelegateCommand(GoNextFrienResult, s => true);
            GetPreviousFriendsUpateCommand = new DelegateCommand(GoPrevFrienResult, s => true);

            // Starts with an empty list so paging and AdjustSearchResults can read Data before any
            // reply; Paging stays unset until the first reply.
            this.GeneralSearchResult = new FacebookSearchData { Data = new List<FbSearchResult>() };

            CurrentFriendPost = new ObservableCollection<FriendPost>();

            // Login changes only re-raise IsLoggedIn, which reads FacebookHelper live; the
            // notification is sent through the dispatcher.
            FacebookHelper.LoggedIn += new EventHandler((s, e) => Deployment.Current.Dispatcher.BeginInvoke(() => NotifyPropertyChanged("IsLoggedIn")));
            FacebookHelper.LoggedOut += new EventHandler((s, e) => Deployment.Current.Dispatcher.BeginInvoke(() => NotifyPropertyChanged("IsLoggedIn")));
        }

        void FacebookSearchSearchCompleted(object sender, SearchBaseEventArgs<FacebookSearchData> e)
        {
            // Hides the loading indicator shown when the request was sent, then merges the reply.
            Deployment.Current.Dispatcher.BeginInvoke(() => News.Loaer.Visibility = Visibility.Collapsed);
            AdjustSearchResults(e.Results);
        } 

        #endregion

        #region Commands

        public List<FbSearchResult> CurrentResult
        {
            get { return currentResult; }
            private set { currentResult = value; }
        }

        public ICommand GetNextResultSetCommand
        {
            get { return getNextResultSetCommand; }
            private set { getNextResultSetCommand = value; }
        }

        public ICommand GetPreviousResultSetCommand
        {
            get { return getPreviousResultSetCommand; }
            private set { getPreviousResultSetCommand = value; }
        }

        public ICommand GeneralSearchCommand
        {
            get { return generalSearchCommand; }
            private set { generalSearchCommand = value; }
        }

        #endregion

        #region Facebook login properties

        public bool IsLoggedIn
        {
            get
            {
                return FacebookHelper.IsLoggedIn;
            }
        }

        #endregion

        #region DataProperties

        public FacebookSearchData GeneralSearchResult
        {
            get { return generalSearchResult; }
            private set { this.generalSearchResult = value; }
        }

        #endregion

        #region Method
        /// <summary>
        /// Moves one page forward through the held results and fetches more when the page is short.
        /// Example: with 6 posts held, going to page 1 gives posts 4-5 only, so the next page URL
        /// from the last reply is requested. When it arrives, AdjustSearchResults sees
        /// CurrentResult below 4 and reslices page 1 from the larger list.
        /// </summary>
        private void GetNextGeneralSearch(object o)
        {
            _currentPage++;

            CurrentResult = GeneralSearchResult.Data.Skip(_currentPage * PageSize).Take(PageSize).ToList();

            if (CurrentResult.Count < PageSize)
            {
                _facebookSearch.SearchDirect(GeneralSearchResult.Paging.Next);
                Deployment.Current.Dispatcher.BeginInvoke(() => News.Loaer.Visibility = Visibility.Visible);
            }
            Deployment.Current.Dispatcher.BeginInvoke(() => NotifyPropertyChanged("CurrentResult"));
        }

        /// <summary>
        /// Stops at page 0; earlier pages are held locally (until the clean-up past 200 posts), so
        /// no fetch is needed.
        /// </summary>
        private void GetPrevGeneralSearch(object o)
        {
            if (_currentPage > 0)
            {
                _currentPage--;
                CurrentResult = GeneralSearchResult.Data.Skip(_currentPage * PageSize).Take(PageSize).ToList();
                Deployment.Current.Dispatcher.BeginInvoke(() => NotifyPropertyChanged("CurrentResult"));
            }
        }

        /// <summary>
        /// Merges a reply into GeneralSearchResult while keeping the page on view stable.
        /// </summary>
        private void AdjustSearchResults(FacebookSearchData res)
        {
            //Clean Old data, So that we can have more room for new data: the pages before the
            // current one go, and the current page becomes page 0.
            if (GeneralSearchResult.Data.Count > 200)
            {
                // Example: with 204 posts and page 50 on view, posts 0-199 go and the last four
                // become page 0; Math.Min keeps the count in range when the page index runs past
                // the data.
                GeneralSearchResult.Data.RemoveRange(0, Math.Min(_currentPage * PageSize, GeneralSearchResult.Data.Count));
                _currentPage = 0;
            }
            // Posts with null or empty Text are dropped, and the newest paging links replace the
            // old ones so the next fetch continues after this reply.
            GeneralSearchResult.Data.AddRange(res.Data.Where(d => !string.IsNullOrEmpty(d.Text)));
            GeneralSearchResult.Paging = res.Paging;

            // A full page on view is left as it is, so a background fetch does not change what is
            // being read; only a short or empty page is refilled.
            if (CurrentResult.Count < PageSize)
            {
                CurrentResult = GeneralSearchResult.Data.Skip(_currentPage * PageSize).Take(PageSize).ToList();
            }

            Deployment.Current.Dispatcher.BeginInvoke(() => NotifyPropertyChanged("GeneralSearchResult", "CurrentResult"));
        }

        /// <summary>
        /// Starts a new search: only a non-empty string replaces the stored keywords, and anything
        /// else repeats the last ones. The held results and page are cleared and announced empty
        /// before the request, and the reply fills them through AdjustSearchResults.
        /// </summary>
        public void GeneralSearch(object keywords)
        {
            if (keywords is string && !string.IsNullOrEmpty(keywords.ToString()))
                _keywords = keywords.ToString();

            GeneralSearchResult.Data.Clear();
            CurrentResult.Clear();
            _currentPage = 0;


            Deployment.Current.Dispatcher.BeginInvoke(() => NotifyPropertyChanged("GeneralSearchResult", "CurrentResult"));

            // The keywords are put into the {0} of SearchApi as given.
            _facebookSearch.Search(_keywords);
            Deployment.Current.Dispatcher.BeginInvoke(() => News.Loaer.Visibility = Visibility.Visible);
        }
        #endregion //Methods

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged once per name, in the order given; with no subscriber nothing
        /// happens.
        /// </summary>
        void NotifyPropertyChanged(params string[] info)
        {
            if (PropertyChanged != null)
            {
                foreach (var s in info)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(s));
                } 
            }
        }
        #endregion

        #region Complex-Data

        public ObservableCollection<FriendPost> CurrentFriendPost
        {
            get { return currentFriendPost; }
            private set { currentFriendPost = value; }
        }

        public ICommand GetFriendsUpateCommand
        {
            get { return getFriendsUpateCommand; }
            private set { getFriendsUpateCommand = value; }
        }

        public ICommand GetNextFriendsUpateCommand
        {
            get { return getNextFriendsUpateCommand; }
            private set { getNextFriendsUpateCommand = value; }
        }

        public ICommand GetPreviousFriendsUpateCommand
        {
            get { return getPreviousFriendsUpateCommand; }
            private set { getPreviousFriendsUpateCommand = value; }
        }

        /// <summary>
        /// True only while a page after the current one exists; with no posts both this and
        /// CanFriendGoPrev are false.
        /// </summary>
        public bool CanFriendGoNext
        {
            get
            {
                return _currentFriendPage < _totalFriendPage;
            }
        }

        public bool CanFriendGoPrev
        {
            get
            {
                return _currentFriendPage > 0;
            }
        }
        #endregion


        #region EventHandler and helper methods

        void GetFriendsPost(object s)
        {
            // The reply arrives through FacebookHelper.GetNewsFeedCompleted, handled below.
            FacebookHelper.GetNewsFeed(300);
        }

        void FacebookHelper_GetNewsFeedCompleted(object sender, SearchBaseEventArgs<stream_data> e)
        {
            _friendsPost = FilterResult(e.Results.posts.stream_post);
            // Last page index: 10 posts give ceil(10 / 4) - 1 = 2, so pages 0 to 2; 0 posts give
            // -1.
            _totalFriendPage = (int)Math.Ceiling((double)_friendsPost.Count / PageSize) - 1;
            // A new feed opens on its first page.
            _currentFriendPage = 0;
            Deployment.Current.Dispatcher.BeginInvoke(() => NotifyPropertyChanged("FriendsPost"));
            AdjustPages();
        }

        /// <summary>
        /// Moves only within 0 to _totalFriendPage, so extra clicks at either end do nothing.
        /// </summary>
        private void GoNextFrienResult(object s)
        {
            if (CanFriendGoNext)
            {
                _currentFriendPage++;
                AdjustPages();
            }
        }

        private void GoPrevFrienResult(object s)
        {
            if (CanFriendGoPrev)
            {
                _currentFriendPage--;
                AdjustPages();
            }
        }

        /// <summary>
        /// Rebuilds CurrentFriendPost on the dispatcher by clearing it and adding the posts of the
        /// current page, each wrapped in a FriendPost with Friend left unset. The page index is
        /// read when the queued work runs, not when AdjustPages is called. The paging flags are
        /// raised after the collection changes, so the buttons match the new page.
        /// </summary>
        private void AdjustPages()
        {
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                CurrentFriendPost.Clear();
                foreach (var d in _friendsPost.Skip(_currentFriendPage * PageSize).Take(PageSize))
                {
                    FriendPost p = new FriendPost();
                    p.stream_post = d;
                    CurrentFriendPost.Add(p);
                }

                NotifyPropertyChanged("CanFriendGoNext", "CanFriendGoPrev");
            });
        }

        /// <summary>
        /// Keeps posts whose message contains any listed term, compared in upper case, so "goal!"
        /// matches GOAL; posts with a null message are dropped. Terms match anywhere in the text,
        /// not only as whole words.
        /// </summary>
        private List<stream_post> FilterResult(List<stream_post> input)
        {
            return (from f in input
                    where f.message != null
                    && (f.message.ToUpper().Contains("FIFA")
                    || f.message.ToUpper().Contains("ZAKUMI")
                    || f.message.ToUpper().Contains("SOUTH AFRICA")
                    || f.message.ToUpper().Contains("WORLD CUP")
                    || f.message.ToUpper().Contains("WORLDCUP")
                    || f.message.ToUpper().Contains("WORLD-CUP")
                    || f.message.ToUpper().Contains("WORLD_CUP")
                    || f.message.ToUpper().Contains("ITALY")
                    || f.message.ToUpper().Contains("BRAZIL")
                    || f.message.ToUpper().Contains("ARGENTINA")
                    || f.message.ToUpper().Contains("FRANCE")
                    || f.message.ToUpper().Contains("GHANA")
                    || f.message.ToUpper().Contains("USA")
                    || f.message.ToUpper().Contains("GERMANY")
                    || f.message.ToUpper().Contains("JAPAN")
                    || f.message.ToUpper().Contains("KOREA")
                    || f.message.ToUpper().Contains("DENMARK")
                    || f.message.ToUpper().Contains("GOAL"))
                    select f).ToList();
        }
        #endregion //Event handlers
    }

    #region Complex-Data Model

    /// <summary>
    /// Wraps one feed post for display; only stream_post is filled in this file.
    /// </summary>
    public class FriendPost
    {
        user friend;

        public user Friend
        {
            get { return friend; }
            set { friend = value; }
        }
        stream_post _stream_post;

        public Facebook.Schema.stream_post stream_post
        {
            get { return _stream_post; }
            set { _stream_post = value; }
        }
    }
    #endregion //Complex-Data Model
}
