/*
 * Code-behind for an alternate news user control whose constructor loads its XAML-defined layout
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace GarvaRio.Controls
{
    public partial class NewsControlAlternate : UserControl
    {
        public NewsControlAlternate()
        {
            InitializeComponent();
        }

        private void MainEllipse_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }
    }
}
