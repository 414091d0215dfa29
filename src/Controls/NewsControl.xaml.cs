/*
 * Code-behind for a user control whose constructor loads its XAML-defined layout through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace GarvaRio.Controls
{
    public partial class NewsControl : UserControl
    {
        public NewsControl()
        {
            InitializeComponent();
        }

        private void MainEllipse_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }
    }
}
