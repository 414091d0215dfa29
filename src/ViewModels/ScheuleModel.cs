/*
 * Raises property-change notifications for bindings and holds no other state; the empty starting
 * handler removes the need for null checks.
 */
using System.ComponentModel;
using System.Windows;
using System.Security.Cryptography;
using System.Windows.Threading;

namespace GarvaRio.ViewModels
{
    public class ScheuleModel : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        void NotifyPropertyChanged(string info)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(info));
        }
        #endregion
    }
}
