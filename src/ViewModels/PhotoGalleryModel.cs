/*
 * View model for a photo gallery that pages through images fetched from the service. The
 * constructor requests the images through ServiceHelper; on a successful reply ImageColl is set,
 * the first image becomes current, and the ImageColl change notice is posted to the UI dispatcher.
 * DisplayImage, GoNext and GoPrev move CurrentIndex and CurrentImage together, and each
 * CurrentImage change re-raises CanGoNext and CanGoPrev. Until the reply arrives ImageColl is
 * null, so both flags are false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.ServiceModel.Syndication;
using System.Collections.ObjectModel;
using System.ComponentModel;
using GarvaRio.GalsaraServiceReference;
using GarvaRio.Code;

namespace GarvaRio.ViewModels
{
    public class PhotoGalleryModel : INotifyPropertyChanged
    {
        private ImageInfo _currentImage;
        public ImageInfo CurrentImage
        {
            get { return _currentImage; }
            // The flags depend on CurrentIndex, which callers update before this setter runs, so
            // the notices carry the new values.
            set 
            {
                _currentImage = value;
                NotifyPropertyChanged("CurrentImage");
                NotifyPropertyChanged("CanGoNext");
                NotifyPropertyChanged("CanGoPrev");
            }
        }

        public PhotoGalleryModel()
        {
            // Each command's availability reads the same flag that its method checks again before
            // moving.
            GoNextCommand = new Code.DelegateCommand(GoNext, s => CanGoNext);
            GoPrevCommand = new Code.DelegateCommand(GoPrev, s => CanGoPrev);
            LoadImages();
            
        }

        public void DisplayImage(int id)
        {
            // Out-of-range ids are ignored; with 5 images, only ids 0 to 4 are accepted.
            if (id >= 0 && id <= ImageColl.Count - 1)
            {
                CurrentIndex = id;
                CurrentImage = ImageColl[id];
            }
        }

        private void LoadImages()
        {
            ServiceHelper helper = new ServiceHelper();
            helper.GetImageCompleted += new EventHandler<DataEventArgs<ObservableCollection<ImageInfo>>>(hp_GetImageCompleted);
            helper.GetImage();
        }

        private void hp_GetImageCompleted(object sender, DataEventArgs<ObservableCollection<ImageInfo>> e)
        {
            if (e.IsSuccess)
            {
                ImageColl = e.Data;
                // An empty reply leaves CurrentImage null and CurrentIndex 0, and both flags stay
                // false.
                if (ImageColl.Count > 0)
                    CurrentImage = ImageColl[0];
                // Only the ImageColl notice goes through the dispatcher, so listeners that update
                // the UI get it on the UI thread.
                Deployment.Current.Dispatcher.BeginInvoke(() => 
                {
                    NotifyPropertyChanged("ImageColl");
                });
            }
        }

        #region Command

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public ICommand GoNextCommand { get; set; }
        public ICommand GoPrevCommand { get; set; }

        public int CurrentIndex { get; private set; }

        public bool CanGoNext 
        { 
            get 
            {
                // With 3 images, next is allowed at index 0 and 1 but not at 2.
                return ImageColl != null && CurrentIndex < ImageColl.Count - 1;
            }
        }

        public bool CanGoPrev 
        {
            get
            {
                return ImageColl != null && CurrentIndex > 0;
            }
        }
        public ImageInfo PrevImage { get; private set; }

        public ImageInfo NextImage { get; private set; }

        public ObservableCollection<ImageInfo> ImageColl { get; private set; }

        public void GoNext(object sender)
        {
            if (CanGoNext)
            {
                CurrentIndex++;
                CurrentImage = ImageColl[CurrentIndex]; 
            }
        }

        public void GoPrev(object sender)
        {
            if (CanGoPrev)
            {
                CurrentIndex--;
                CurrentImage = ImageColl[CurrentIndex]; 
            }
        }
        #endregion
    }
}
