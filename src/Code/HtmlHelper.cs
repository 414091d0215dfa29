/*
 * Shows and hides the page element with id "logindiv" by setting its CSS display style through the
 * browser DOM bridge.
 */
using System;
using System.Windows.Browser;
using System.Windows;
using System.Windows.Media.Effects;

namespace GarvaRio.Code
    {
    public class HtmlHelper
        {
        static Action loginCompleted;
        public static void ShowLogin()
            {
            HtmlPage.Document.GetElementById("logindiv").SetStyleAttribute("display", "block");
            }

        public static void HideLogin()
            {

            // Hiding is queued on the UI dispatcher, so callers off the UI thread can use it.
            Deployment.Current.Dispatcher.BeginInvoke(()=>{
            HtmlPage.Document.GetElementById("logindiv").SetStyleAttribute("display", "none");
            
            });
            }
        }
    }
