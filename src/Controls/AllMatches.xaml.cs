/*
 * Code-behind that only loads this control's XAML layout through InitializeComponent.
 */
using System.Windows.Controls;

namespace GarvaRio.Controls
{
    public partial class AllMatches : UserControl
    {
        public AllMatches()
        {
            InitializeComponent();
        }
    }
}
