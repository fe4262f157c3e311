using System.Drawing;

namespace FreeVideoToApp.Properties
{
    /// <summary>
    /// The program's own art, read from the embedded files under res/.
    /// </summary>
    public static class Resources
    {
        public static Icon FormIcon
        {
            get { return new Icon(typeof(Resources).Assembly.GetManifestResourceStream("FreeVideoToApp.res.FormIcon.ico")); }
        }

        public static Image Play
        {
            get { return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("FreeVideoToApp.res.Play.png")); }
        }
    }
}
