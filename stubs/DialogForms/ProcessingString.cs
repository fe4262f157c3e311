// Stand-in for the framework's progress dialog rows: a line of text in a colour.
using System.Drawing;

namespace DVDVideoSoft.DialogForms
{
    public enum ProgressColorKind
    {
        Current,
        Error
    }

    public enum ProgressDisplayMode
    {
        Progress,
        Completed
    }

    public class ProcessingString
    {
        public enum StringKind
        {
            Text,
            InProgress,
            Success
        }

        public ProcessingString(string text, Color color)
        {
            Text = text;
            Color = color;
            Kind = StringKind.Text;
        }

        public ProcessingString(StringKind kind)
        {
            Kind = kind;
            Color = SystemColors.ControlText;
            if (kind == StringKind.InProgress)
                Text = "Converting...";
            else if (kind == StringKind.Success)
                Text = "Conversion completed successfully.";
        }

        public string Text { get; set; }
        public Color Color { get; set; }
        public StringKind Kind { get; set; }
    }
}
