/*
 * Downloads an RSS feed through a pipe URL, keeps all of its items in memory and shows four at a
 * time through CurrentColl. DownloadFeed starts an asynchronous web request. ResponseHandler
 * parses the reply, resets paging and calls AdjustPages, which refills CurrentColl on the UI
 * dispatcher and announces CanGoNext and CanGoPrev. The next and previous commands move
 * _currentPage only within bounds before refilling. News.Loaer visibility is also switched through
 * the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.ServiceModel.Syndication;
using System.Collections.ObjectModel;
using System.Xml;
using GarvaRio.Code;
using System.Windows.Browser;
using System.ComponentModel;

namespace GarvaRio.ViewModels
{
    public class FeedReaderModel : INotifyPropertyChanged
    {
        #region variables and properties

        private const int PageSize = 4;
        private const string PipeUrl = "http://pipes.yahooapis.com/pipes/pipe.run?_id=YOUR_PIPE_ID&_render=rss&feedUrl=";

        /// <summary>
        /// _currentPage is zero-based, and _totalPage holds the index of the last page rather than
        /// a page count.
        /// </summary>
        private int _currentPage = 0;
        private int _totalPage = 0;
        private List<SyndicationItem> _itemColl;

        /// <summary>
        /// Before any feed has loaded, both fields are 0, so this is false and GoNext never touches
        /// the still-null _itemColl.
        /// </summary>
        public bool CanGoNext
        {
            get { return _currentPage < _totalPage; }
        }

        public bool CanGoPrev
        {
            get { return _currentPage > 0; }
        }

        private System.Windows.Input.ICommand _getNextResultSetCommand;

        public System.Windows.Input.ICommand GetNextResultSetCommand
        {
          get { return _getNextResultSetCommand; }
          private set { _getNextResultSetCommand = value; }
        }

        private System.Windows.Input.ICommand _getPreviousResultSetCommand;

        public System.Windows.Input.ICommand GetPreviousResultSetCommand
        {
          get { return _getPreviousResultSetCommand; }
          private set { _getPreviousResultSetCommand = value; }
        }

        private ObservableCollection<SyndicationItem> _currentColl;

        public ObservableCollection<SyndicationItem> CurrentColl
        {
            get { return _currentColl; }
            private set { _currentColl = value; }
        }

        #endregion

        public FeedReaderModel()
        {

            CurrentColl = new ObservableCollection<SyndicationItem>();
            // Both commands can always execute. The bounds are checked inside GoNext and
            // GoPrevious instead, so a press at either edge does nothing.
            GetNextResultSetCommand = new DelegateCommand(GoNext, s => true);
            GetPreviousResultSetCommand = new DelegateCommand(GoPrevious, s => true);
        }

        private void GoNext(object s)
        {
            if (CanGoNext)
            {
                _currentPage++;
                AdjustPages();
            }
        }

        private void AdjustPages()
        {
            // CurrentColl is bound to the UI, so it is changed only on the dispatcher thread. The
            // lambda reads _currentPage when it runs, not when it is queued.
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {

                CurrentColl.Clear();

                // Example: with 10 items on page 2, Skip(8).Take(4) yields the last 2 items.
                var resultList = _itemColl.Skip(_currentPage * PageSize).Take(PageSize);

                foreach (var item in resultList)
                {
                    CurrentColl.Add(item);
                }

                // Both flags are announced after every refill, because a page move or a new feed
                // can change either one.
                NotifyPropertyChanged("CanGoNext", "CanGoPrev");
            });
        }

        private void GoPrevious(object s)
        {
            if (CanGoPrev)
            {
                _currentPage--;
                AdjustPages();
            }
        }

        /// <summary>
        /// The loader is shown at once. It is hidden after a response with status OK or a failed
        /// download.
        /// </summary>
        public void DownloadFeed(string feedUri)
        {
            // The loader is shown through the dispatcher so that the change happens on the UI
            // thread.
            Deployment.Current.Dispatcher.BeginInvoke(() => News.Loaer.Visibility = Visibility.Visible);
            // The feed address is URL-encoded so it stays a single query-string value appended to
            // PipeUrl.
            string requestUri = PipeUrl + HttpUtility.UrlEncode(feedUri);

            var request = (HttpWebRequest)WebRequest.Create(new Uri(requestUri));
            // The request itself travels as the async state so that ResponseHandler can finish it
            // with EndGetResponse.
            request.BeginGetResponse(ResponseHandler, request);
        }

        private void ResponseHandler(IAsyncResult asyncResult)
        {
            // This callback can run off the UI thread, so every UI change below goes through the
            // dispatcher.
            var request = (HttpWebRequest)asyncResult.AsyncState;
            try
            {
                var response = (HttpWebResponse)request.EndGetResponse(asyncResult);

                // Any other status leaves the items, the paging and the loader as they were.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var reader = XmlReader.Create(response.GetResponseStream());
                    var feed = SyndicationFeed.Load(reader);

                    // A new feed opens on its first page.
                    _currentPage = 0;
                    _itemColl = feed.Items.ToList<SyndicationItem>();
                    // Example: 10 items give Ceiling(2.5) - 1 = 2, and 8 items give 1. An empty
                    // feed gives -1, so CanGoNext stays false and AdjustPages just clears the
                    // page.
                    _totalPage = (int)Math.Ceiling(_itemColl.Count/(double)PageSize) - 1;
                    AdjustPages();
                    Deployment.Current.Dispatcher.BeginInvoke(() => News.Loaer.Visibility = Visibility.Collapsed);
                }
                response.Close();
            }
            catch (Exception e) when (e is WebException || e is XmlException)
            {
                // The download failed, or the reply is no feed (an error page): the feed shown stays.
                Deployment.Current.Dispatcher.BeginInvoke(() => News.Loaer.Visibility = Visibility.Collapsed);
            }
        }

        

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises one PropertyChanged event for each name, in the order given.
        /// </summary>
        private void NotifyPropertyChanged(params string[] info)
        {
            if (PropertyChanged != null)
                foreach (string q in info)
                    PropertyChanged(this, new PropertyChangedEventArgs(q));
        }
        #endregion

    }
}
