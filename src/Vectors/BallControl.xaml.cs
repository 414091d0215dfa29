/*
 * Code-behind whose only logic is loading its markup in the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace GarvaRio.Vectors
{
    public partial class BallControl : UserControl
    {
        public BallControl()
        {
            InitializeComponent();
        }
    }
}
