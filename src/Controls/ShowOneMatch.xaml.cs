/*
 * Code-behind whose only work is building the control's XAML-declared layout through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace GarvaRio.Controls
{
    public partial class ShowOneMatch : UserControl
    {
        public ShowOneMatch()
        {
            InitializeComponent();
        }
    }
}
