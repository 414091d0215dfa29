/*
 * Row of a group standings table: a team name and its integer tallies, with no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace GarvaRio.Views
{
    public class GroupData
    {
        public string Team { get; set; }
        public int MP { get; set; }
        public int W { get; set; }
        public int D { get; set; }
        public int L { get; set; }
        public int GF { get; set; }
        public int GA { get; set; }
        public int Pts { get; set; }
    }
}
