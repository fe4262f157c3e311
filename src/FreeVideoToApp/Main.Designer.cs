using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DVDVideoSoft.AppFx;
using DVDVideoSoft.Controls;

namespace FreeVideoToApp
{
	public sealed partial class Main : DvsMain
	{
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Main));

            FolderBrowserDialog1 = new FolderBrowserDialog();
            OpenFileDialog1 = new OpenFileDialog();
            contextMenu1 = new ContextMenuStrip(components);
            menuItem1 = new ToolStripMenuItem();
            menuSeparator1 = new ToolStripSeparator();
            menuItem2 = new ToolStripMenuItem();
            menuItem3 = new ToolStripMenuItem();
            menuItem4 = new ToolStripMenuItem();
            menuSeparator2 = new ToolStripSeparator();
            menuItem5 = new ToolStripMenuItem();
            menuSeparator3 = new ToolStripSeparator();
            menuItem6 = new ToolStripMenuItem();
            menuItem7 = new ToolStripMenuItem();
            menuSeparator4 = new ToolStripSeparator();
            menuItem8 = new ToolStripMenuItem();
            menuSeparator5 = new ToolStripSeparator();
            menuItem9 = new ToolStripMenuItem();
            menuItem10 = new ToolStripMenuItem();
            menuItem11 = new ToolStripMenuItem();
            SaveFileDialog1 = new SaveFileDialog();
            OpenFileDialog2 = new OpenFileDialog();
            Timer2 = new Timer(components);
            ToolTip1 = new ToolTip(components);
            btnTool1 = new Button();
            btnConvert = new Button();
            btnTool2 = new Button();
            btnTool3 = new Button();
            btnTool4 = new Button();
            Timer1 = new Timer(components);
            lblName = new Label();
            cbxFormat = new DoubleCombo();
            cbxOutputFormat = new ComboBox();
            lblSelectFormat1 = new Label();
            lblAbout = new Label();
            btnCancel = new Button();
            lstFile = new SkinListView();
            columnHel = new ColumnHeader();
            columnHeader1 = new ColumnHeader();
            btnRemove = new Button();
            btnAdd = new Button();
            btnChange = new Button();
            txtDir = new TextBox();
            btnSettings = new Button();
            btnSave = new Button();
            lblDir = new Label();
            contextMenu1.SuspendLayout();
            SuspendLayout();
            //
            // OpenFileDialog1
            //
            OpenFileDialog1.Multiselect = true;
            //
            // contextMenu1
            //
            contextMenu1.Items.AddRange(new ToolStripItem[] { menuItem1, menuSeparator1, menuItem2, menuItem3, menuItem4, menuSeparator2, menuItem5, menuSeparator3, menuItem6, menuItem7, menuSeparator4, menuItem8, menuSeparator5, menuItem9, menuItem10, menuItem11 });
            contextMenu1.Name = "contextMenu1";
            resources.ApplyResources(contextMenu1, "contextMenu1");
            contextMenu1.Opening += new CancelEventHandler(contextMenu1_Opening);
            //
            // menuItem1
            //
            menuItem1.Name = "menuItem1";
            resources.ApplyResources(menuItem1, "menuItem1");
            menuItem1.Click += new EventHandler(AddFileList);
            //
            // menuSeparator1
            //
            menuSeparator1.Name = "menuSeparator1";
            resources.ApplyResources(menuSeparator1, "menuSeparator1");
            //
            // menuItem2
            //
            menuItem2.Name = "menuItem2";
            resources.ApplyResources(menuItem2, "menuItem2");
            menuItem2.Click += new EventHandler(PlayMenuItem_Click);
            //
            // menuItem3
            //
            menuItem3.Name = "menuItem3";
            resources.ApplyResources(menuItem3, "menuItem3");
            menuItem3.Click += new EventHandler(DeleteSelectedItems);
            //
            // menuItem4
            //
            menuItem4.Name = "menuItem4";
            resources.ApplyResources(menuItem4, "menuItem4");
            menuItem4.Click += new EventHandler(ClearList_Click);
            //
            // menuSeparator2
            //
            menuSeparator2.Name = "menuSeparator2";
            resources.ApplyResources(menuSeparator2, "menuSeparator2");
            //
            // menuItem5
            //
            menuItem5.Name = "menuItem5";
            resources.ApplyResources(menuItem5, "menuItem5");
            menuItem5.Click += new EventHandler(btnSetting_Click);
            //
            // menuSeparator3
            //
            menuSeparator3.Name = "menuSeparator3";
            resources.ApplyResources(menuSeparator3, "menuSeparator3");
            //
            // menuItem6
            //
            menuItem6.Name = "menuItem6";
            resources.ApplyResources(menuItem6, "menuItem6");
            menuItem6.Click += new EventHandler(btnMoveUp_Click);
            //
            // menuItem7
            //
            menuItem7.Name = "menuItem7";
            resources.ApplyResources(menuItem7, "menuItem7");
            menuItem7.Click += new EventHandler(btnMoveDown_Click);
            //
            // menuSeparator4
            //
            menuSeparator4.Name = "menuSeparator4";
            resources.ApplyResources(menuSeparator4, "menuSeparator4");
            //
            // menuItem8
            //
            menuItem8.Name = "menuItem8";
            resources.ApplyResources(menuItem8, "menuItem8");
            menuItem8.Click += new EventHandler(StopPlayback);
            //
            // menuSeparator5
            //
            menuSeparator5.Name = "menuSeparator5";
            resources.ApplyResources(menuSeparator5, "menuSeparator5");
            //
            // menuItem9
            //
            menuItem9.Name = "menuItem9";
            resources.ApplyResources(menuItem9, "menuItem9");
            menuItem9.Click += new EventHandler(miFileWriteListToFile_Click);
            //
            // menuItem10
            //
            menuItem10.Name = "menuItem10";
            resources.ApplyResources(menuItem10, "menuItem10");
            menuItem10.Click += new EventHandler(miFileReadListFromFile_Click);
            //
            // menuItem11
            //
            menuItem11.Name = "menuItem11";
            resources.ApplyResources(menuItem11, "menuItem11");
            menuItem11.Click += new EventHandler(AudioTrackMenuItem_Click);
            //
            // SaveFileDialog1
            //
            resources.ApplyResources(SaveFileDialog1, "SaveFileDialog1");
            //
            // OpenFileDialog2
            //
            resources.ApplyResources(OpenFileDialog2, "OpenFileDialog2");
            //
            // Timer2
            //
            Timer2.Tick += new EventHandler(WaitCheckTimer_Tick);
            //
            // btnTool1
            //
            resources.ApplyResources(btnTool1, "btnTool1");
            btnTool1.Name = "btnTool1";
            ToolTip1.SetToolTip(btnTool1, resources.GetString("btnTool1.ToolTip"));
            btnTool1.UseVisualStyleBackColor = true;
            btnTool1.Click += new EventHandler(btnTool1_Click);
            //
            // btnConvert
            //
            resources.ApplyResources(btnConvert, "btnConvert");
            btnConvert.Name = "btnConvert";
            ToolTip1.SetToolTip(btnConvert, resources.GetString("btnConvert.ToolTip"));
            btnConvert.UseVisualStyleBackColor = true;
            btnConvert.Click += new EventHandler(btnConvert_Click);
            //
            // btnTool2
            //
            resources.ApplyResources(btnTool2, "btnTool2");
            btnTool2.Name = "btnTool2";
            ToolTip1.SetToolTip(btnTool2, resources.GetString("btnTool2.ToolTip"));
            btnTool2.UseVisualStyleBackColor = true;
            btnTool2.Click += new EventHandler(btnTool2_Click);
            //
            // btnTool3
            //
            resources.ApplyResources(btnTool3, "btnTool3");
            btnTool3.Name = "btnTool3";
            ToolTip1.SetToolTip(btnTool3, resources.GetString("btnTool3.ToolTip"));
            btnTool3.UseVisualStyleBackColor = true;
            btnTool3.Click += new EventHandler(StopPlayback);
            //
            // btnTool4
            //
            resources.ApplyResources(btnTool4, "btnTool4");
            btnTool4.Name = "btnTool4";
            ToolTip1.SetToolTip(btnTool4, resources.GetString("btnTool4.ToolTip"));
            btnTool4.UseVisualStyleBackColor = true;
            btnTool4.Click += new EventHandler(btnTool4_Click);
            //
            // Timer1
            //
            Timer1.Tick += new EventHandler(timeoutTimer_Tick);
            //
            // lblName
            //
            lblName.Font = GetLabelFont();
            resources.ApplyResources(lblName, "lblName");
            lblName.Name = "lblName";
            //
            // cbxFormat
            //
            cbxFormat.DrawMode = DrawMode.OwnerDrawVariable;
            cbxFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxFormat.DynamicItemHeight = true;
            resources.ApplyResources(cbxFormat, "cbxFormat");
            cbxFormat.FormattingEnabled = true;
            cbxFormat.Line1Font = new Font(resources.GetString("comboFormat.Line1Font"), 8.1F);
            cbxFormat.Line2Font = new Font(resources.GetString("comboFormat.Line2Font"), 7.9F);
            cbxFormat.MaximumSize = new Size(560, 0);
            cbxFormat.Name = "cbxFormat";
            cbxFormat.PreciseHeight = 30;
            //
            // cbxOutputFormat
            //
            cbxOutputFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(cbxOutputFormat, "cbxOutputFormat");
            cbxOutputFormat.FormattingEnabled = true;
            cbxOutputFormat.Name = "cbxOutputFormat";
            cbxOutputFormat.Tag = "";
            cbxOutputFormat.SelectedIndexChanged += new EventHandler(cbxCategories_Tag_SelectedIndexChanged);
            //
            // lblSelectFormat1
            //
            resources.ApplyResources(lblSelectFormat1, "lblSelectFormat1");
            lblSelectFormat1.Font = GetCaptionFont();
            lblSelectFormat1.Name = "lblSelectFormat1";
            //
            // lblAbout
            //
            lblAbout.Font = GetLabelFont();
            resources.ApplyResources(lblAbout, "lblAbout");
            lblAbout.Name = "lblAbout";
            //
            // btnCancel
            //
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            //
            // lstFile
            //
            lstFile.AllowDrop = true;
            lstFile.Columns.AddRange(new ColumnHeader[] { columnHel, columnHeader1 });
            lstFile.ContextMenuStrip = contextMenu1;
            lstFile.DrawBackgroundImage = true;
            lstFile.FullRowSelect = true;
            lstFile.HeaderStyle = ColumnHeaderStyle.None;
            lstFile.HideSelection = false;
            resources.ApplyResources(lstFile, "lstFile");
            lstFile.Name = "lstFile";
            lstFile.UseCompatibleStateImageBehavior = false;
            lstFile.View = View.Details;
            lstFile.DoubleClick += new EventHandler(PlayMenuItem_Click);
            lstFile.DragDrop += new DragEventHandler(skinListViewInputFiles_DragDrop);
            lstFile.DragEnter += new DragEventHandler(skinListViewFiles_DragEnter);
            lstFile.MouseUp += new MouseEventHandler(lstFile_MouseUp);
            //
            // columnHel
            //
            resources.ApplyResources(columnHel, "columnHel");
            //
            // btnRemove
            //
            resources.ApplyResources(btnRemove, "btnRemove");
            btnRemove.Name = "btnRemove";
            btnRemove.UseVisualStyleBackColor = true;
            btnRemove.Click += new EventHandler(DeleteSelectedItems);
            //
            // btnAdd
            //
            btnAdd.Font = GetButtonFont();
            resources.ApplyResources(btnAdd, "btnAdd");
            btnAdd.Name = "btnAdd";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += new EventHandler(AddFileList);
            //
            // btnChange
            //
            resources.ApplyResources(btnChange, "btnChange");
            btnChange.Name = "btnChange";
            btnChange.UseVisualStyleBackColor = true;
            btnChange.Click += new EventHandler(btnChange_Click);
            //
            // txtDir
            //
            txtDir.Font = GetTextFont();
            resources.ApplyResources(txtDir, "txtDir");
            txtDir.Name = "txtDir";
            txtDir.KeyDown += new KeyEventHandler(TextBox_KeyDown);
            txtDir.Leave += new EventHandler(tbxOutputFolder_Leave);
            //
            // btnSettings
            //
            resources.ApplyResources(btnSettings, "btnSettings");
            btnSettings.Name = "btnSettings";
            btnSettings.UseVisualStyleBackColor = true;
            btnSettings.Click += new EventHandler(btnSetting_Click);
            //
            // btnSave
            //
            resources.ApplyResources(btnSave, "btnSave");
            btnSave.Name = "btnSave";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new EventHandler(miFileWriteListToFile_Click);
            //
            // lblDir
            //
            resources.ApplyResources(lblDir, "lblDir");
            lblDir.Font = GetCaptionFont();
            lblDir.Name = "lblDir";
            //
            // Main
            //
            AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            Controls.Add(lblName);
            Controls.Add(btnTool1);
            Controls.Add(cbxFormat);
            Controls.Add(btnConvert);
            Controls.Add(btnTool2);
            Controls.Add(cbxOutputFormat);
            Controls.Add(lblSelectFormat1);
            Controls.Add(lblAbout);
            Controls.Add(btnCancel);
            Controls.Add(lstFile);
            Controls.Add(btnRemove);
            Controls.Add(btnAdd);
            Controls.Add(btnChange);
            Controls.Add(txtDir);
            Controls.Add(btnSettings);
            Controls.Add(btnTool3);
            Controls.Add(btnTool4);
            Controls.Add(btnSave);
            Controls.Add(lblDir);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "Main";
            Load += new EventHandler(Main_Load);
            Shown += new EventHandler(Main_Shown);
            Closed += new EventHandler(Main_Closed);
            contextMenu1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        private IContainer components;
        private FolderBrowserDialog FolderBrowserDialog1;
        private OpenFileDialog OpenFileDialog1;
        private ContextMenuStrip contextMenu1;
        private ToolStripMenuItem menuItem1;
        private ToolStripSeparator menuSeparator1;
        private ToolStripMenuItem menuItem2;
        private ToolStripMenuItem menuItem3;
        private ToolStripMenuItem menuItem4;
        private ToolStripSeparator menuSeparator2;
        private ToolStripMenuItem menuItem5;
        private ToolStripSeparator menuSeparator3;
        private ToolStripMenuItem menuItem6;
        private ToolStripMenuItem menuItem7;
        private ToolStripSeparator menuSeparator4;
        private ToolStripMenuItem menuItem8;
        private ToolStripSeparator menuSeparator5;
        private ToolStripMenuItem menuItem9;
        private ToolStripMenuItem menuItem10;
        private ToolStripMenuItem menuItem11;
        private SaveFileDialog SaveFileDialog1;
        private OpenFileDialog OpenFileDialog2;
        private Timer Timer2;
        private ToolTip ToolTip1;
        private Button btnTool1;
        private Button btnConvert;
        private Button btnTool2;
        private Button btnTool3;
        private Button btnTool4;
        private Timer Timer1;
        private Label lblName;
        private DoubleCombo cbxFormat;
        private ComboBox cbxOutputFormat;
        private Label lblSelectFormat1;
        private Label lblAbout;
        private Button btnCancel;
        private SkinListView lstFile;
        private ColumnHeader columnHel;
        private ColumnHeader columnHeader1;
        private Button btnRemove;
        private Button btnAdd;
        private Button btnChange;
        private TextBox txtDir;
        private Button btnSettings;
        private Button btnSave;
        private Label lblDir;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
