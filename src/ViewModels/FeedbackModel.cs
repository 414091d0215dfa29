/*
 * View model for the feedback form. SubmitCommand attaches the logged-in Facebook user to Data,
 * passes it to ServiceHelper and raises CloseFeedback at once, without waiting for the reply. When
 * the helper later raises FeedbackSent, the handler shows a success or failure notice through
 * MainPage.NotificationPop and replaces Data with a blank Feedback, notifying bindings.
 * CancelCommand discards Data the same way and also raises CloseFeedback.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.ComponentModel;
using GarvaRio.Code;
using GarvaRio.GalsaraServiceReference;

namespace GarvaRio.ViewModels
{
    public class FeedbackModel:INotifyPropertyChanged
    {
        public event EventHandler CloseFeedback;

        /// <summary>
        /// Created and subscribed once in the constructor, so every send made by this model reports
        /// back to HelperFeedbackSent.
        /// </summary>
        private readonly ServiceHelper _helper;

        #region Properties

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion

        public ICommand SubmitCommand { get; private set; }

        public ICommand CancelCommand { get; private set; }

        public Feedback Data { get; private set; }

        public FeedbackModel()
        {
            // Both commands can always execute; the form imposes no input check before sending.
            SubmitCommand = new DelegateCommand(SubmitFeedback, s => true);
            CancelCommand = new DelegateCommand(CancelFeedback, s => true);

            Data = new Feedback();
            _helper = new ServiceHelper();
            _helper.FeedbackSent += new EventHandler<DataEventArgs<int>>(HelperFeedbackSent);
        }

        private void HelperFeedbackSent(object sender, DataEventArgs<int> e)
        {
            Controls.NotificationData notification = null;
            if (e.IsSuccess)
            {
                notification = new Controls.NotificationData
                {
                    Title = "Success!",
                    Message = "Thank you for your feedback.",
                    NotificationType = Controls.NotificationType.Success
                };
            }
            else
            {
                notification = new Controls.NotificationData
                {
                    Title = "Fail!",
                    Message = "The feedback cannot be saved this time. Please try again later.",
                    NotificationType = Controls.NotificationType.Error
                };
            }
            MainPage.NotificationPop.SetMessage(notification);
            MainPage.NotificationPop.Show();
            // Data is replaced after either outcome, so text from a failed send is lost as well;
            // raising "Data" makes bound fields show the blank object.
            Data = new Feedback();
            NotifyPropertyChanged("Data");
        }

        private void SubmitFeedback(object s)
        {
            // ConvertToDbUser returns null when no user is logged in, so the feedback then goes
            // out with no UserInfo.
            Data.UserInfo = Utility.ConvertToDbUser(FacebookHelper.LoggedInUser);
            _helper.SendFeedback(Data);
            if (CloseFeedback != null)
                CloseFeedback(this, EventArgs.Empty);
        }
        private void CancelFeedback(object s) 
        {
            Data = new Feedback();
            NotifyPropertyChanged("Data");
            if (CloseFeedback != null)
                CloseFeedback(this, EventArgs.Empty);
        }

    }
    public class FeedbackData
    {
        public string FeedbackText { get; set; }
    }
}
