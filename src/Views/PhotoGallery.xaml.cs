/*
 * Once loaded, hooks a left-click handler onto every child of ThumbHolder. A click passes that
 * thumbnail's Tag, parsed as an image index, to DisplayImage on the PhotoGalleryModel held in
 * LayoutRoot's DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using GarvaRio.ViewModels;
using GarvaRio.Code;
using System.IO.IsolatedStorage;

namespace GarvaRio.Views
{
    public partial class PhotoGallery : UserControl
    {
        public PhotoGallery()
        {
            InitializeComponent();
            Loaded += PhotoGallery_Loaded;
        }

        void PhotoGallery_Loaded(object sender, RoutedEventArgs e)
        {
            foreach (UIElement tn in ThumbHolder.Children)
            {
                tn.MouseLeftButtonDown += Thumbnail_MouseLeftButtonDown;
            }
        }
        public void GoNext()
        {
        }
        private void Thumbnail_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            PhotoGalleryModel m = LayoutRoot.DataContext as PhotoGalleryModel;
            Thumbnail th = sender as Thumbnail;
            // Tag must hold integer text, since int.Parse throws otherwise; the sender must be a
            // Thumbnail and the DataContext a PhotoGalleryModel.
            m.DisplayImage(int.Parse(th.Tag.ToString()));
        }
    }
}
