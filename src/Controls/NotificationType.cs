/*
 * Kinds of notification; FeedbackModel picks Success or Error after a feedback send.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace GarvaRio.Controls
{
    public enum NotificationType
    {
        Error,
        Warning,
        NewFeature,
        FirstTime,
        Success
    }
}
