/*
 * Code-behind for the team picker. Once the control has loaded, checking a RadioButton in
 * TeamHolder sets the TeamModel's SelectedTeam to the Team bound as that button's DataContext.
 * OpenGroupStanding builds standings rows for every team in the selected team's group and shows
 * them in a GalsaraWindow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GarvaRio.Controls;
using GarvaRio.ViewModels;
using GarvaRio.GalsaraServiceReference;

namespace GarvaRio.Views
    {
    public partial class TeamView : UserControl
        {


        public TeamView()
            {
            InitializeComponent();
            // Handlers are attached on Loaded rather than in the constructor, once the layout's
            // children are in place.
            this.Loaded += new RoutedEventHandler(TeamView_Loaded);
            }

        void TeamView_Loaded(object sender, RoutedEventArgs e)
            {
            // Every child is cast to RadioButton, so any other child type throws
            // InvalidCastException.
            foreach (var teamButton in TeamHolder.Children)
                {
                ((RadioButton)teamButton).Checked += new RoutedEventHandler(TeamView_Checked);
                }
            }

        /// <summary>
        /// If the checked button's DataContext is not a Team, the as-cast makes SelectedTeam null.
        /// </summary>
        void TeamView_Checked(object sender, RoutedEventArgs e)
            {
            (this.LayoutRoot.DataContext as TeamModel).SelectedTeam = ((Control)sender).DataContext as Team;
            }

        private void OpenGroupStanding(object sender, RoutedEventArgs e)
            {
            // Any exception, such as a missing selected team, is caught and discarded, so no
            // window opens.
            try
                {
                TeamModel model = (TeamModel)LayoutRoot.DataContext;
                GroupStanding standingView = new GroupStanding();
              // Filters by string equality of Group while keeping the order of Teams: with a
              // selected Group of "A", every team in "A", the selected one included, becomes a
              // row.
              IEnumerable<GroupData> groupRows = model.Teams.Where(row => row.Group == model.SelectedTeam.Group).Select(
                row => new GroupData
                {
                    Team = row.Name,
                    MP=row.MP,
                    W = row.W,
                    D =row.D, 
                     L=row.L,
                      GF=row.GF
                    ,GA = row.GA,Pts=row.Pts,
                      });


                // The query is lazy, so rows are built when the view enumerates its DataContext.
                standingView.DataContext = groupRows;
                standingView.GroupTB.Text = model.SelectedTeam.Group;

                GalsaraWindow window = new GalsaraWindow();
                window.VerticalAlignment = VerticalAlignment.Top;
                window.Margin = new Thickness(0, 100, 0, 0);
                window.Content = standingView;
                window.Show();


                }
            catch (Exception)
                {
                }
            }
        }
    }
