namespace GarvaRio.GalsaraServiceReference {
    using System;
    using System.Collections.ObjectModel;
    
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="", ConfigurationName="GalsaraServiceReference.GalsaraService")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface GalsaraService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:GalsaraService/GetImages", ReplyAction="urn:GalsaraService/GetImagesResponse")]
        System.IAsyncResult BeginGetImages(System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<GarvaRio.GalsaraServiceReference.ImageInfo> EndGetImages(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:GalsaraService/SaveUserInfo", ReplyAction="urn:GalsaraService/SaveUserInfoResponse")]
        System.IAsyncResult BeginSaveUserInfo(GarvaRio.GalsaraServiceReference.UserInfo user, System.AsyncCallback callback, object asyncState);
        
        void EndSaveUserInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:GalsaraService/AddFeedback", ReplyAction="urn:GalsaraService/AddFeedbackResponse")]
        System.IAsyncResult BeginAddFeedback(GarvaRio.GalsaraServiceReference.Feedback feedback, System.AsyncCallback callback, object asyncState);
        
        void EndAddFeedback(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:GalsaraService/GetTeams", ReplyAction="urn:GalsaraService/GetTeamsResponse")]
        System.IAsyncResult BeginGetTeams(System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<GarvaRio.GalsaraServiceReference.Team> EndGetTeams(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:GalsaraService/GetAllMatches", ReplyAction="urn:GalsaraService/GetAllMatchesResponse")]
        System.IAsyncResult BeginGetAllMatches(System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<GarvaRio.GalsaraServiceReference.Schedule> EndGetAllMatches(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:GalsaraService/GetNextMatch", ReplyAction="urn:GalsaraService/GetNextMatchResponse")]
        System.IAsyncResult BeginGetNextMatch(System.AsyncCallback callback, object asyncState);
        
        GarvaRio.GalsaraServiceReference.Schedule EndGetNextMatch(System.IAsyncResult result);
    }
}
