/*
 * Code-behind for a user control whose constructor only loads its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace GarvaRio.Controls
{
    public partial class GroupStanding : UserControl
    {
        public GroupStanding()
        {
            InitializeComponent();
        }
    }
}
