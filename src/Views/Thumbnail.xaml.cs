/*
 * Control that shows its content in colour while the mouse is over it and in monochrome after the
 * mouse leaves, by clearing or setting LayoutRoot.Effect.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace GarvaRio.Views
{
    public partial class Thumbnail : UserControl
    {
        public Thumbnail()
        {
            // Required to initialize variables
            InitializeComponent();
        }

        private void Img_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LayoutRoot.Effect = null;
        }

        private void Img_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // A new effect instance is created on each MouseLeave.
            LayoutRoot.Effect = new Microsoft.Expression.Media.Effects.MonochromeEffect();
        }
    }
}
