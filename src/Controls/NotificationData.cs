/*
 * Carries one notification's content for the shared popup: a type, a title, a message and up to
 * two links. Each link's Target is fixed at "_blank".
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;

namespace GarvaRio.Controls
{
    public class NotificationData
    {
        public NotificationType NotificationType { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }

        public InternalLink InternalLink { get; set; }
        public InternalLink ExternalLink { get; set; }
    }
    public class InternalLink
    {
        public string Name { get; set; }
        public string Url { get; set; }

        public string Target
        {
            get
            {
                return "_blank";
            }
        }
    }

}
