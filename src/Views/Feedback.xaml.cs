/*
 * Code-behind for the Feedback view that only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using GarvaRio.Code;
using GarvaRio.GalsaraServiceReference;

namespace GarvaRio.Views
{
    public partial class Feedback : UserControl
    {
        public Feedback()
        {
            InitializeComponent();
        }
    }
}
