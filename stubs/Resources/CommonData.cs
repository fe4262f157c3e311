// Stand-in for the framework's shared UI strings (English only).
namespace DVDVideoSoft.Resources
{
    public static class CommonData
    {
        public static readonly string FilesNotOpened = "Some files could not be opened.";
        public static readonly string Play = "Play";
        public static readonly string Stop = "Stop";
        public static readonly string Warning = "Warning";
    }
}
