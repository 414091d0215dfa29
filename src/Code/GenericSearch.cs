namespace GarvaRio.Code
{
    using System;
    using System.IO;
    using System.Net;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Json;
    using System.Text;

    /// <summary>
    /// Issues GET requests with one WebClient and deserializes the JSON reply into TRes with
    /// DataContractJsonSerializer.
    /// </summary>
    public class GenericSearch<TRes> where TRes : new()
    {
        private readonly WebClient _wc;

        public event EventHandler<SearchBaseEventArgs<TRes>> SearchCompleted;

        public event EventHandler OnError;

        public event EventHandler OnCancel;

        private string _searchApiFormat;
        private string SearchApiFormat { get { return _searchApiFormat; } set { _searchApiFormat = value; } }

        public GenericSearch(string apiFormat)
        {
            SearchApiFormat = apiFormat;
            _wc = new WebClient();
            _wc.DownloadStringCompleted += ApiSearchCompleted;
        }

        /// <summary>
        /// Exactly one of the three events fires per request: cancelled, success, or error.
        /// </summary>
        private void ApiSearchCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                if (OnCancel != null)
                {
                    OnCancel(this, EventArgs.Empty);
                }
            }
            else if (e.Error == null && e.Result != null)
            {
                //Deserialize
                var ms = new MemoryStream(Encoding.UTF8.GetBytes(e.Result));
                var ser = new DataContractJsonSerializer(typeof(TRes));
                TRes res;
                try
                {
                    res = (TRes)ser.ReadObject(ms);
                }
                catch (SerializationException)
                {
                    // A reply that is not JSON of this shape, such as an error page, is an error.
                    if (OnError != null)
                    {
                        OnError(this, EventArgs.Empty);
                    }
                    return;
                }
                //Invoke the Search Completed
                if (SearchCompleted != null)
                {
                    SearchCompleted(this, new SearchBaseEventArgs<TRes> { Results = res });

                }
            }
            else
            {
                if (OnError != null)
                {
                    OnError(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// args fill the placeholders of the format string; they are inserted without URL-encoding.
        /// </summary>
        public void Search(params object[] args)
        {
            string searchString = string.Format(SearchApiFormat, args);
            SearchDirect(searchString);
        }

        public void SearchDirect(string url)
        {
            // Only one request can be in flight; a new search cancels the previous one, whose
            // completion then raises OnCancel; until then the client is busy and refuses the new one.
            if (_wc.IsBusy) _wc.CancelAsync();
            try
            {
                _wc.DownloadStringAsync(new Uri(url));
            }
            catch
            {
                // If DownloadStringAsync (a request still in flight) or the Uri constructor throws,
                // the search fails with OnError.
                _wc.CancelAsync();
                if (OnError != null)
                {
                    OnError(this, EventArgs.Empty);
                }
            }
        }
    }

    public class SearchBaseEventArgs<TRes> : EventArgs
    {
        private TRes _results;

        public TRes Results
        {
            get { return _results; }
            set { _results = value; }
        }
    }

}
