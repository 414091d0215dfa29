using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace GarvaRio.Vectors
{
    public partial class Zakumi : UserControl
    {
        /// <summary>
        /// Visual-only control; all content comes from its XAML.
        /// </summary>
        public Zakumi()
        {
            InitializeComponent();
        }
    }
}
