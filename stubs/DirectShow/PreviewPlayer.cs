// Stand-in for the DirectShow preview renderer: opens and closes a file and renders nothing.
namespace DVDVideoSoft.DirectShow
{
    public class PreviewPlayer
    {
        public string FileName { get; private set; }

        public bool IsOpen
        {
            get { return FileName != null; }
        }

        public void Open(string fileName)
        {
            FileName = fileName;
        }

        public void Close()
        {
            FileName = null;
        }
    }
}
