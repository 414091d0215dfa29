/*
 * Maps a bound team identifier to the relative path of its flag image in the Resources/Flags
 * folder. The conversion works one way only.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Globalization;
using System.Windows.Data;
using GarvaRio.GalsaraServiceReference;
using GarvaRio.Code;

namespace GarvaRio.Converters
{
    public class TeamIdToFlagConverter : IValueConverter
    {
        private const string FlagUrlFormat = "../Resources/Flags/{0}.png";

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Example: a value of "ab " becomes "../Resources/Flags/ab.png" after trimming. A null
            // value throws here because ToString is called on it.
            return string.Format(FlagUrlFormat, value.ToString().Trim());
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

    #endregion
    }
}
