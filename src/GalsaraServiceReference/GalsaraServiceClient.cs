namespace GarvaRio.GalsaraServiceReference {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GalsaraServiceClient : System.ServiceModel.ClientBase<GalsaraService>, GalsaraService {
        
        private System.ServiceModel.ClientBase<GalsaraService>.BeginOperationDelegate onBeginGetImagesDelegate;
        
        private System.ServiceModel.ClientBase<GalsaraService>.EndOperationDelegate onEndGetImagesDelegate;
        
        private System.Threading.SendOrPostCallback onGetImagesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<GalsaraService>.BeginOperationDelegate onBeginSaveUserInfoDelegate;
        
        private System.ServiceModel.ClientBase<GalsaraService>.EndOperationDelegate onEndSaveUserInfoDelegate;
        
        private System.Threading.SendOrPostCallback onSaveUserInfoCompletedDelegate;
        
        private System.ServiceModel.ClientBase<GalsaraService>.BeginOperationDelegate onBeginAddFeedbackDelegate;
        
        private System.ServiceModel.ClientBase<GalsaraService>.EndOperationDelegate onEndAddFeedbackDelegate;
        
        private System.Threading.SendOrPostCallback onAddFeedbackCompletedDelegate;
        
        private System.ServiceModel.ClientBase<GalsaraService>.BeginOperationDelegate onBeginGetTeamsDelegate;
        
        private System.ServiceModel.ClientBase<GalsaraService>.EndOperationDelegate onEndGetTeamsDelegate;
        
        private System.Threading.SendOrPostCallback onGetTeamsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<GalsaraService>.BeginOperationDelegate onBeginGetAllMatchesDelegate;
        
        private System.ServiceModel.ClientBase<GalsaraService>.EndOperationDelegate onEndGetAllMatchesDelegate;
        
        private System.Threading.SendOrPostCallback onGetAllMatchesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<GalsaraService>.BeginOperationDelegate onBeginGetNextMatchDelegate;
        
        private System.ServiceModel.ClientBase<GalsaraService>.EndOperationDelegate onEndGetNextMatchDelegate;
        
        private System.Threading.SendOrPostCallback onGetNextMatchCompletedDelegate;
        
        private System.ServiceModel.ClientBase<GalsaraService>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<GalsaraService>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<GalsaraService>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<GalsaraService>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public GalsaraServiceClient() {
        }
        
        public GalsaraServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GalsaraServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GalsaraServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GalsaraServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpC" +
                            "ookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<GetImagesCompletedEventArgs> GetImagesCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SaveUserInfoCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> AddFeedbackCompleted;
        
        public event System.EventHandler<GetTeamsCompletedEventArgs> GetTeamsCompleted;
        
        public event System.EventHandler<GetAllMatchesCompletedEventArgs> GetAllMatchesCompleted;
        
        public event System.EventHandler<GetNextMatchCompletedEventArgs> GetNextMatchCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult GalsaraService.BeginGetImages(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetImages(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<ImageInfo> GalsaraService.EndGetImages(System.IAsyncResult result) {
            return base.Channel.EndGetImages(result);
        }
        
        private System.IAsyncResult OnBeginGetImages(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((GalsaraService)(this)).BeginGetImages(callback, asyncState);
        }
        
        private object[] OnEndGetImages(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<ImageInfo> retVal = ((GalsaraService)(this)).EndGetImages(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetImagesCompleted(object state) {
            if ((this.GetImagesCompleted != null)) {
                System.ServiceModel.ClientBase<GalsaraService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<GalsaraService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetImagesCompleted(this, new GetImagesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetImagesAsync() {
            this.GetImagesAsync(null);
        }
        
        public void GetImagesAsync(object userState) {
            if ((this.onBeginGetImagesDelegate == null)) {
                this.onBeginGetImagesDelegate = new System.ServiceModel.ClientBase<GalsaraService>.BeginOperationDelegate(this.OnBeginGetImages);
            }
            if ((this.onEndGetImagesDelegate == null)) {
                this.onEndGetImagesDelegate = new System.ServiceModel.ClientBase<GalsaraService>.EndOperationDelegate(this.OnEndGetImages);
            }
            if ((this.onGetImagesCompletedDelegate == null)) {
                this.onGetImagesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetImagesCompleted);
            }
            base.InvokeAsync(this.onBeginGetImagesDelegate, null, this.onEndGetImagesDelegate, this.onGetImagesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult GalsaraService.BeginSaveUserInfo(UserInfo user, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveUserInfo(user, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void GalsaraService.EndSaveUserInfo(System.IAsyncResult result) {
            base.Channel.EndSaveUserInfo(result);
        }
        
        private System.IAsyncResult OnBeginSaveUserInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UserInfo user = ((UserInfo)(inValues[0]));
            return ((GalsaraService)(this)).BeginSaveUserInfo(user, callback, asyncState);
        }
        
        private object[] OnEndSaveUserInfo(System.IAsyncResult result) {
            ((GalsaraService)(this)).EndSaveUserInfo(result);
            return null;
        }
        
        private void OnSaveUserInfoCompleted(object state) {
            if ((this.SaveUserInfoCompleted != null)) {
                System.ServiceModel.ClientBase<GalsaraService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<GalsaraService>.InvokeAsyncCompletedEventArgs)(state));
                this.SaveUserInfoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveUserInfoAsync(UserInfo user) {
            this.SaveUserInfoAsync(user, null);
        }
        
        public void SaveUserInfoAsync(UserInfo user, object userState) {
            if ((this.onBeginSaveUserInfoDelegate == null)) {
                this.onBeginSaveUserInfoDelegate = new System.ServiceModel.ClientBase<GalsaraService>.BeginOperationDelegate(this.OnBeginSaveUserInfo);
            }
            if ((this.onEndSaveUserInfoDelegate == null)) {
                this.onEndSaveUserInfoDelegate = new System.ServiceModel.ClientBase<GalsaraService>.EndOperationDelegate(this.OnEndSaveUserInfo);
            }
            if ((this.onSaveUserInfoCompletedDelegate == null)) {
                this.onSaveUserInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveUserInfoCompleted);
            }
            base.InvokeAsync(this.onBeginSaveUserInfoDelegate, new object[] {
                        user}, this.onEndSaveUserInfoDelegate, this.onSaveUserInfoCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult GalsaraService.BeginAddFeedback(Feedback feedback, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddFeedback(feedback, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void GalsaraService.EndAddFeedback(System.IAsyncResult result) {
            base.Channel.EndAddFeedback(result);
        }
        
        private System.IAsyncResult OnBeginAddFeedback(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Feedback feedback = ((Feedback)(inValues[0]));
            return ((GalsaraService)(this)).BeginAddFeedback(feedback, callback, asyncState);
        }
        
        private object[] OnEndAddFeedback(System.IAsyncResult result) {
            ((GalsaraService)(this)).EndAddFeedback(result);
            return null;
        }
        
        private void OnAddFeedbackCompleted(object state) {
            if ((this.AddFeedbackCompleted != null)) {
                System.ServiceModel.ClientBase<GalsaraService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<GalsaraService>.InvokeAsyncCompletedEventArgs)(state));
                this.AddFeedbackCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AddFeedbackAsync(Feedback feedback) {
            this.AddFeedbackAsync(feedback, null);
        }
        
        public void AddFeedbackAsync(Feedback feedback, object userState) {
            if ((this.onBeginAddFeedbackDelegate == null)) {
                this.onBeginAddFeedbackDelegate = new System.ServiceModel.ClientBase<GalsaraService>.BeginOperationDelegate(this.OnBeginAddFeedback);
            }
            if ((this.onEndAddFeedbackDelegate == null)) {
                this.onEndAddFeedbackDelegate = new System.ServiceModel.ClientBase<GalsaraService>.EndOperationDelegate(this.OnEndAddFeedback);
            }
            if ((this.onAddFeedbackCompletedDelegate == null)) {
                this.onAddFeedbackCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddFeedbackCompleted);
            }
            base.InvokeAsync(this.onBeginAddFeedbackDelegate, new object[] {
                        feedback}, this.onEndAddFeedbackDelegate, this.onAddFeedbackCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult GalsaraService.BeginGetTeams(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTeams(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Team> GalsaraService.EndGetTeams(System.IAsyncResult result) {
            return base.Channel.EndGetTeams(result);
        }
        
        private System.IAsyncResult OnBeginGetTeams(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((GalsaraService)(this)).BeginGetTeams(callback, asyncState);
        }
        
        private object[] OnEndGetTeams(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Team> retVal = ((GalsaraService)(this)).EndGetTeams(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetTeamsCompleted(object state) {
            if ((this.GetTeamsCompleted != null)) {
                System.ServiceModel.ClientBase<GalsaraService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<GalsaraService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetTeamsCompleted(this, new GetTeamsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetTeamsAsync() {
            this.GetTeamsAsync(null);
        }
        
        public void GetTeamsAsync(object userState) {
            if ((this.onBeginGetTeamsDelegate == null)) {
                this.onBeginGetTeamsDelegate = new System.ServiceModel.ClientBase<GalsaraService>.BeginOperationDelegate(this.OnBeginGetTeams);
            }
            if ((this.onEndGetTeamsDelegate == null)) {
                this.onEndGetTeamsDelegate = new System.ServiceModel.ClientBase<GalsaraService>.EndOperationDelegate(this.OnEndGetTeams);
            }
            if ((this.onGetTeamsCompletedDelegate == null)) {
                this.onGetTeamsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTeamsCompleted);
            }
            base.InvokeAsync(this.onBeginGetTeamsDelegate, null, this.onEndGetTeamsDelegate, this.onGetTeamsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult GalsaraService.BeginGetAllMatches(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllMatches(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Schedule> GalsaraService.EndGetAllMatches(System.IAsyncResult result) {
            return base.Channel.EndGetAllMatches(result);
        }
        
        private System.IAsyncResult OnBeginGetAllMatches(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((GalsaraService)(this)).BeginGetAllMatches(callback, asyncState);
        }
        
        private object[] OnEndGetAllMatches(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Schedule> retVal = ((GalsaraService)(this)).EndGetAllMatches(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAllMatchesCompleted(object state) {
            if ((this.GetAllMatchesCompleted != null)) {
                System.ServiceModel.ClientBase<GalsaraService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<GalsaraService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAllMatchesCompleted(this, new GetAllMatchesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAllMatchesAsync() {
            this.GetAllMatchesAsync(null);
        }
        
        public void GetAllMatchesAsync(object userState) {
            if ((this.onBeginGetAllMatchesDelegate == null)) {
                this.onBeginGetAllMatchesDelegate = new System.ServiceModel.ClientBase<GalsaraService>.BeginOperationDelegate(this.OnBeginGetAllMatches);
            }
            if ((this.onEndGetAllMatchesDelegate == null)) {
                this.onEndGetAllMatchesDelegate = new System.ServiceModel.ClientBase<GalsaraService>.EndOperationDelegate(this.OnEndGetAllMatches);
            }
            if ((this.onGetAllMatchesCompletedDelegate == null)) {
                this.onGetAllMatchesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllMatchesCompleted);
            }
            base.InvokeAsync(this.onBeginGetAllMatchesDelegate, null, this.onEndGetAllMatchesDelegate, this.onGetAllMatchesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult GalsaraService.BeginGetNextMatch(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetNextMatch(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Schedule GalsaraService.EndGetNextMatch(System.IAsyncResult result) {
            return base.Channel.EndGetNextMatch(result);
        }
        
        private System.IAsyncResult OnBeginGetNextMatch(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((GalsaraService)(this)).BeginGetNextMatch(callback, asyncState);
        }
        
        private object[] OnEndGetNextMatch(System.IAsyncResult result) {
            Schedule retVal = ((GalsaraService)(this)).EndGetNextMatch(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetNextMatchCompleted(object state) {
            if ((this.GetNextMatchCompleted != null)) {
                System.ServiceModel.ClientBase<GalsaraService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<GalsaraService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetNextMatchCompleted(this, new GetNextMatchCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetNextMatchAsync() {
            this.GetNextMatchAsync(null);
        }
        
        public void GetNextMatchAsync(object userState) {
            if ((this.onBeginGetNextMatchDelegate == null)) {
                this.onBeginGetNextMatchDelegate = new System.ServiceModel.ClientBase<GalsaraService>.BeginOperationDelegate(this.OnBeginGetNextMatch);
            }
            if ((this.onEndGetNextMatchDelegate == null)) {
                this.onEndGetNextMatchDelegate = new System.ServiceModel.ClientBase<GalsaraService>.EndOperationDelegate(this.OnEndGetNextMatch);
            }
            if ((this.onGetNextMatchCompletedDelegate == null)) {
                this.onGetNextMatchCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetNextMatchCompleted);
            }
            base.InvokeAsync(this.onBeginGetNextMatchDelegate, null, this.onEndGetNextMatchDelegate, this.onGetNextMatchCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                System.ServiceModel.ClientBase<GalsaraService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<GalsaraService>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<GalsaraService>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<GalsaraService>.EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                System.ServiceModel.ClientBase<GalsaraService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<GalsaraService>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<GalsaraService>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<GalsaraService>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override GalsaraService CreateChannel() {
            return new GalsaraServiceClientChannel(this);
        }
        
        private class GalsaraServiceClientChannel : System.ServiceModel.ClientBase<GalsaraService>.ChannelBase<GalsaraService>, GalsaraService {
            
            public GalsaraServiceClientChannel(System.ServiceModel.ClientBase<GalsaraService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetImages(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetImages", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<ImageInfo> EndGetImages(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<ImageInfo> _result = ((System.Collections.ObjectModel.ObservableCollection<ImageInfo>)(base.EndInvoke("GetImages", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSaveUserInfo(UserInfo user, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = user;
                System.IAsyncResult _result = base.BeginInvoke("SaveUserInfo", _args, callback, asyncState);
                return _result;
            }
            
            public void EndSaveUserInfo(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("SaveUserInfo", _args, result);
            }
            
            public System.IAsyncResult BeginAddFeedback(Feedback feedback, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = feedback;
                System.IAsyncResult _result = base.BeginInvoke("AddFeedback", _args, callback, asyncState);
                return _result;
            }
            
            public void EndAddFeedback(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("AddFeedback", _args, result);
            }
            
            public System.IAsyncResult BeginGetTeams(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetTeams", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Team> EndGetTeams(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Team> _result = ((System.Collections.ObjectModel.ObservableCollection<Team>)(base.EndInvoke("GetTeams", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetAllMatches(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetAllMatches", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Schedule> EndGetAllMatches(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Schedule> _result = ((System.Collections.ObjectModel.ObservableCollection<Schedule>)(base.EndInvoke("GetAllMatches", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetNextMatch(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetNextMatch", _args, callback, asyncState);
                return _result;
            }
            
            public Schedule EndGetNextMatch(System.IAsyncResult result) {
                object[] _args = new object[0];
                Schedule _result = ((Schedule)(base.EndInvoke("GetNextMatch", _args, result)));
                return _result;
            }
        }
    }
}
