using System.Windows.Controls;

namespace GarvaRio.Views
{
    /// <summary>
    /// The message a signed-in user posts to the wall; the caller wires OK and Cancel.
    /// </summary>
    public partial class FacebookMessage : UserControl
    {
        public FacebookMessage()
        {
            InitializeComponent();
        }

        public string Message
        {
            get { return MessageBox.Text; }
        }
    }
}
