/*
 * View model that loads the team list through a ServiceHelper and exposes commands that fetch the
 * next match or the full schedule. Each request is fire-and-forget: the constructor or a command
 * calls an sh method, and the result arrives later through a Completed event. The handlers drop
 * failed results and build display objects (OneMatchData, AllMatchData) for new ShowOneMatch or
 * AllMatches views. Each view is shown in its own GalsaraWindow. Teams and SelectedTeam are bound
 * by the view, and SelectedTeam raises PropertyChanged.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows.Input;
using System.Collections.ObjectModel;
using GarvaRio.GalsaraServiceReference;
using GarvaRio.Code;
using System.Windows.Browser;
using System.Windows;
using GarvaRio.Controls;
using GarvaRio.Converters;

namespace GarvaRio.ViewModels
    {
    public class TeamModel : INotifyPropertyChanged
        {
         /// <summary>
         /// Both commands can always execute, since their predicates return true, and each only
         /// starts a service request.
         /// </summary>
         public ICommand GetNextMatchCommand { get; private set; }
         public ICommand GetAllMatchesCommand { get; private set; }

         #region Binding Properties
         /// <summary>
         /// Backing field for SelectedTeam, set to the first loaded team and by TeamView when a
         /// team radio button is checked.
         /// </summary>
         Team _selectedTeam = null;
         public Team SelectedTeam
             {
             get { return _selectedTeam; }
             set
                 {
                 _selectedTeam = value;
                 // Raised on every set, even when the new value equals the old one.
                 NotifyPropertyChanged("SelectedTeam");
                 }
             }

         /// <summary>
         /// Filled on the UI thread when the teams request succeeds; the private setter keeps the
         /// bound instance the same.
         /// </summary>
         public ObservableCollection<Team> Teams { get; private set; }


         #endregion Binding Properties




        /// <summary>
        /// A single ServiceHelper carries all three requests and their completion events for this
        /// model.
        /// </summary>
        readonly ServiceHelper sh = new ServiceHelper();
        public TeamModel()
            {
            Teams = new ObservableCollection<Team>();
                
            LoadTeams();
            GetNextMatchCommand = new DelegateCommand(GetNextMatch, s => true);
            GetAllMatchesCommand = new DelegateCommand(GetAllMatches, s => true);

            sh.GetTeamsCompleted += new EventHandler<DataEventArgs<ObservableCollection<Team>>>(sh_GetTeamsCompleted);
            sh.GetAllMatchesCompleted += new EventHandler<DataEventArgs<ObservableCollection<Schedule>>>(sh_GetAllMatchesCompleted);
            sh.GetNextMatchCompleted += new EventHandler<DataEventArgs<Schedule>>(sh_GetNextMatchCompleted);
            }

        void sh_GetNextMatchCompleted(object sender, DataEventArgs<Schedule> e)
            {
            if (!e.IsSuccess) return;
           // Both teams are looked up by trimmed, case-sensitive name to get their ids; if either
           // name is missing from Teams, no window is shown.
           var Team1= Teams.FirstOrDefault(t => string.Equals(t.Name.Trim(), e.Data.FirstTeam.Trim()));
           var Team2 = Teams.FirstOrDefault(t => string.Equals(t.Name.Trim(), e.Data.SecondTeam.Trim()));
           // Compares local calendar dates: a match later today gets "Today ", and any other date
           // gets "Tomorrow ".
           string day = e.Data.Time.ToLocalTime().Date == DateTime.Now.Date ? "Today " : "Tomorrow ";
            if (Team1!=null && Team2!=null)
                {
                    OneMatchData data = new OneMatchData
                        {
                        FirstTeam = e.Data.FirstTeam,
                        SecondTeam = e.Data.SecondTeam,
                        Time = e.Data.Time.ToLocalTime().ToShortTimeString(),
                        Venu = e.Data.Venu,
                        Id1 = Team1.Id,
                        Id2 = Team2.Id,
                        TodayTommrow = day
                        };

                ShowOneMatch s = new ShowOneMatch();
                s.DataContext = data;

                // The window is top-aligned and pushed 100 pixels down by its top margin.
                GalsaraWindow window = new GalsaraWindow();
                window.VerticalAlignment = VerticalAlignment.Top;
                window.Margin = new Thickness(0, 100, 0, 0);
                window.Content = s;
                window.Show();
                }

            }

        void sh_GetAllMatchesCompleted(object sender, DataEventArgs<ObservableCollection<Schedule>> e)
            {
            // Nothing is shown when the request fails.
            if (!e.IsSuccess) return;
            ObservableCollection<AllMatchData> AllMatchObj = new ObservableCollection<AllMatchData>();
            // Each schedule row becomes one grid row; goals go into nullable int properties, and
            // times are converted to local time and formatted with the current culture's default
            // format.
            foreach (var row in e.Data)
                {
                AllMatchObj.Add(
                    new AllMatchData
                        {
                        TeamOne = row.FirstTeam,
                        TeamTwo = row.SecondTeam,
                        Goal1 = row.FirstTeamGoal,
                        Goal2 = row.SecondTeamGoal,
                        Time = row.Time.ToLocalTime().ToString(),
                        Venu = row.Venu
                        });
                }

            AllMatches s = new AllMatches();
            s.DataContext = AllMatchObj;


            GalsaraWindow window = new GalsaraWindow();
            window.VerticalAlignment = VerticalAlignment.Top;
            window.Margin = new Thickness(0, 70, 0, 0);
            // Looks up the flat child-window style in application resources by key.
            window.Style = (Style)Application.Current.Resources["GalsaraChildWindowFlatStyle"];
            window.Content = s;
            window.Show();
            // After the window opens, a delayed notification tells the user that columns sort on a
            // header click.
            MainPage.NotificationPop.SetMessage(new NotificationData { Message = "You can sort by clicking on any column header!" });
            MainPage.NotificationPop.ShowWithDelay();
            }


        /// <summary>
        /// Command body; its parameter is ignored, and the result arrives through
        /// sh_GetNextMatchCompleted.
        /// </summary>
        private void GetNextMatch(object s)
            {
            sh.GetNextMatch();
            }

        private void GetAllMatches(object s)
            {
            sh.GetAllMatches();
            }

        private void LoadTeams()
            {
            sh.GetTeams();

            }


        void sh_GetTeamsCompleted(object sender, DataEventArgs<ObservableCollection<Team>> e)
            {
            if (!e.IsSuccess) return;
            // Adding the teams and picking the selection are queued on the UI dispatcher, so the
            // bound collection and SelectedTeam change on the UI thread.
            Deployment.Current.Dispatcher.BeginInvoke(() =>
                {
                foreach (var row in e.Data)
                    {
                    Teams.Add(row);
                    }

                // The first returned team becomes the selection once all teams are added.
                SelectedTeam = e.Data[0];
                });

            }


        

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given property name; nothing happens when no handler is
        /// attached.
        /// </summary>
        private void NotifyPropertyChanged(string info)
            {
            if (PropertyChanged != null)
                {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
                }
            }
        #endregion
        }

    /// <summary>
    /// Display data for one upcoming match: Id1 and Id2 are the matched teams' Ids, Time is a local
    /// short time string, and TodayTommrow holds the day label.
    /// </summary>
    public class OneMatchData
        {
        public int Id1 { get; set; }
        public int Id2 { get; set; }
        public string FirstTeam { get; set; }
        public string SecondTeam { get; set; }
        public string Time { get; set; }
        public string Venu { get; set; }
        public string TodayTommrow { get; set; }
        }

    /// <summary>
    /// One row of the all-matches grid, with nullable goals and Time as a local date-time string.
    /// </summary>
    public class AllMatchData
        {
        public int? Goal1 { get; set; }
        public string TeamOne { get; set; }
        public string TeamTwo { get; set; }
        public int? Goal2 { get; set; }
        public string Time { get; set; }
        public string Venu { get; set; }
        }

    }
