/*
 * Code-behind for a Facebook search user control whose constructor loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using GarvaRio.Code;

namespace GarvaRio.Views
    {
    public partial class FacebookSearch : UserControl
        {
        #region Constructors (1)

        public FacebookSearch()
            {
            InitializeComponent();
            }

        #endregion Constructors
        }
    }
