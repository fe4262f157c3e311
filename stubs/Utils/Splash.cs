// Stand-in for the framework's splash window: a borderless window showing the splash image.
using System.Drawing;
using System.Windows.Forms;

namespace DVDVideoSoft.Utils
{
    /// <summary>
    /// Shows the image in a borderless, centred window sized to it.
    /// </summary>
    public class Splash : Form
    {
        public static Splash ShowSplash(string programName, Bitmap image)
        {
            Splash splash = new Splash
            {
                Text = programName,
                FormBorderStyle = FormBorderStyle.None,
                StartPosition = FormStartPosition.CenterScreen,
                TopMost = false,
                BackgroundImage = image,
                BackgroundImageLayout = ImageLayout.None,
                ClientSize = image.Size
            };
            splash.Show();
            Application.DoEvents();
            return splash;
        }
    }
}
