/*
 * Data contracts for the urn:GalsaraService service, and the event arguments its asynchronous
 * calls complete with. Images, users, feedback, team standings and scheduled matches travel as
 * these DataContract classes, with each property marked as a DataMember so that it is serialized.
 * ResultCompletedEventArgs<T> keeps the untyped results array of a finished call and gives its
 * first element, cast to T, as Result. Before it does, it rethrows any error or cancellation
 * recorded for the call. Each of the four subclasses at the end only fixes T to one operation's
 * return type.
 */
namespace GarvaRio.GalsaraServiceReference {
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;
    
    
    [DataContract(Name="ImageInfo", Namespace="urn:GalsaraService")]
    public partial class ImageInfo {
        
        /// <summary>
        /// No Name or Order is given, so each member is written under its property name, and
        /// DataContractSerializer puts such members in alphabetical order; the other side must use
        /// the same names.
        /// </summary>
        [DataMember]
        public string Title { get; set; }
        
        [DataMember]
        public string Url { get; set; }
    }
    
    [DataContract(Name="UserInfo", Namespace="urn:GalsaraService")]
    public partial class UserInfo {
        
        [DataMember]
        public long Id { get; set; }
        
        [DataMember]
        public string FirstName { get; set; }
        
        [DataMember]
        public string LastName { get; set; }
    }
    
    [DataContract(Name="Feedback", Namespace="urn:GalsaraService")]
    public partial class Feedback {
        
        [DataMember]
        public string FeedbackText { get; set; }
        
        [DataMember]
        public UserInfo UserInfo { get; set; }
    }
    
    [DataContract(Name="Team", Namespace="urn:GalsaraService")]
    public partial class Team {
        
        [DataMember]
        public int Id { get; set; }
        
        [DataMember]
        public string Name { get; set; }
        
        [DataMember]
        public string Group { get; set; }
        
        [DataMember]
        public int MP { get; set; }
        
        [DataMember]
        public int W { get; set; }
        
        [DataMember]
        public int D { get; set; }
        
        [DataMember]
        public int L { get; set; }
        
        [DataMember]
        public int GF { get; set; }
        
        [DataMember]
        public int GA { get; set; }
        
        [DataMember]
        public int Pts { get; set; }
    }
    
    [DataContract(Name="Schedule", Namespace="urn:GalsaraService")]
    public partial class Schedule {
        
        [DataMember]
        public string FirstTeam { get; set; }
        
        [DataMember]
        public string SecondTeam { get; set; }
        
        /// <summary>
        /// A null here means the schedule carries no goal count, and reading .Value on it throws.
        /// </summary>
        [DataMember]
        public int? FirstTeamGoal { get; set; }
        
        [DataMember]
        public int? SecondTeamGoal { get; set; }
        
        [DataMember]
        public DateTime Time { get; set; }
        
        [DataMember]
        public string Venu { get; set; }
    }
    
    /// <summary>The completion of an operation that gives back a result.</summary>
    public class ResultCompletedEventArgs<T> : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// The raw results of the call; Result reads only element 0 and ignores any others.
        /// </summary>
        private object[] results;
        
        public ResultCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public T Result {
            get {
                // Throws a TargetInvocationException wrapping Error when the call failed, or an
                // InvalidOperationException when it was cancelled, so a failed call never yields a
                // value.
                base.RaiseExceptionIfNecessary();
                // An empty array throws IndexOutOfRangeException and an element of another type
                // throws InvalidCastException; a null element gives null when T is a reference
                // type.
                return ((T)(this.results[0]));
            }
        }
    }
    
    public class GetImagesCompletedEventArgs : ResultCompletedEventArgs<ObservableCollection<ImageInfo>> {
        public GetImagesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
    }
    
    public class GetTeamsCompletedEventArgs : ResultCompletedEventArgs<ObservableCollection<Team>> {
        public GetTeamsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
    }
    
    public class GetAllMatchesCompletedEventArgs : ResultCompletedEventArgs<ObservableCollection<Schedule>> {
        public GetAllMatchesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
    }
    
    /// <summary>
    /// The only subclass whose Result is a single Schedule rather than a collection; it is null
    /// when the first result is null.
    /// </summary>
    public class GetNextMatchCompletedEventArgs : ResultCompletedEventArgs<Schedule> {
        public GetNextMatchCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
    }
}
