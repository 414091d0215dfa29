/*
 * Code-behind for a Twitter search user control whose constructor loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using GarvaRio.Code;

namespace GarvaRio.Views
    {
    public partial class TwitterSearch : UserControl
        {
        #region Constructors (1)

        public TwitterSearch()
            {
            InitializeComponent();
            }

        #endregion Constructors
        }
    }
