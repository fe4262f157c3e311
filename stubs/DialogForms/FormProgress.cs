// Stand-in for the framework's progress dialog: rows of text, a progress bar and a Close button.
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace DVDVideoSoft.DialogForms
{
    public class FormProgress : Form
    {
        public enum CommonIcons
        {
            Info,
            Error
        }

        private readonly ListBox list;
        private readonly ProgressBar bar;
        private readonly Button closeButton;
        private ProgressDisplayMode displayMode;

        public FormProgress()
        {
            Text = "Progress";
            ClientSize = new Size(420, 260);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            list = new ListBox
            {
                Bounds = new Rectangle(10, 10, 400, 170),
                DrawMode = DrawMode.OwnerDrawFixed,
                IntegralHeight = false
            };
            list.DrawItem += List_DrawItem;

            bar = new ProgressBar { Bounds = new Rectangle(10, 190, 400, 20) };

            closeButton = new Button { Text = "Close", Bounds = new Rectangle(330, 222, 80, 26), Enabled = false };
            closeButton.Click += (sender, e) => HideAndClear();

            Controls.Add(list);
            Controls.Add(bar);
            Controls.Add(closeButton);
        }

        public int Maximum
        {
            get { return bar.Maximum; }
            set { bar.Maximum = value; }
        }

        /// <summary>The rows shown, read-only.</summary>
        public IList<ProcessingString> ProcessStrings
        {
            get { return list.Items.Cast<ProcessingString>().ToList().AsReadOnly(); }
        }

        public ProgressDisplayMode DisplayMode
        {
            get { return displayMode; }
            set
            {
                displayMode = value;
                closeButton.Enabled = value == ProgressDisplayMode.Completed;
                if (value == ProgressDisplayMode.Completed)
                    bar.Value = bar.Maximum;
            }
        }

        public void AddProcessString(ProcessingString s)
        {
            list.Items.Add(s);
            list.TopIndex = list.Items.Count - 1;
        }

        public void AddProcessString(string text, CommonIcons icon, Color color)
        {
            string prefix = icon == CommonIcons.Error ? "(!) " : "(i) ";
            AddProcessString(new ProcessingString(prefix + text, color));
        }

        public void RemoveLastProcessString()
        {
            if (list.Items.Count == 0)
                return;
            list.Items.RemoveAt(list.Items.Count - 1);
        }

        public void SetProgress(int step)
        {
            bar.Value = System.Math.Min(bar.Value + step, bar.Maximum);
        }

        public Color GetColor(ProgressColorKind kind)
        {
            return kind == ProgressColorKind.Error ? Color.Red : SystemColors.ControlText;
        }

        public void HideAndClear()
        {
            Hide();
            list.Items.Clear();
            bar.Value = 0;
            DisplayMode = ProgressDisplayMode.Progress;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // The program keeps one instance: a user's close only hides it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                HideAndClear();
            }
        }

        private void List_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < list.Items.Count)
            {
                ProcessingString s = (ProcessingString)list.Items[e.Index];
                bool selected = (e.State & DrawItemState.Selected) != 0;
                TextRenderer.DrawText(e.Graphics, s.Text, e.Font, e.Bounds, selected ? e.ForeColor : s.Color, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
            e.DrawFocusRectangle();
        }
    }
}
