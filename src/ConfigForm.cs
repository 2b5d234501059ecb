/*
 * A configuration window that edits settings kept in static fields of Common and Global: the
 * working directory, the selected file, logging on or off, and the log and code file names. The
 * form does not fill itself; Config() must be called first, and it marks the window as up through
 * Common.configUp. A 500 ms timer then redraws the labels from that shared state and disposes the
 * form once Global.runFormUp is false. Button and key handlers write the chosen values back to
 * Common, and GetFileNames reloads the list box from the process's current directory. While
 * Common.running is true, the directory and log-file buttons are disabled and edits in the log
 * text box are ignored.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace MyNamespace
{
    /// <summary>
    /// Summary description for ConfigForm.
    /// </summary>
    public class ConfigForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Owns the timer, because the timer is constructed with this container, so disposing it in
        /// Dispose also stops the ticks.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timerConfig;
        private System.Windows.Forms.Label labelLog;
        private System.Windows.Forms.Label labelHomeDir;
        private System.Windows.Forms.Label labelLogFile;
        private System.Windows.Forms.Label labelLogName;
        private System.Windows.Forms.Button buttonLogFile;
        private System.Windows.Forms.Button buttonChangeDir;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.TextBox textBoxLogFile;
        private System.Windows.Forms.Button buttonLog;
        private System.Windows.Forms.ListBox listBoxFile;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogConfig;
        private System.Windows.Forms.OpenFileDialog openFileDialogConfig;
        private System.Windows.Forms.Label labelSelectedFile;
        private System.Windows.Forms.Label labelFilePath;
        private System.Windows.Forms.Label labelCodeFile;
        private System.Windows.Forms.Button buttonCodeFile;
        private System.Windows.Forms.TextBox textBoxCodeFile;
        private System.Windows.Forms.Button buttonRun;
        private System.Windows.Forms.Button buttonSelectFile;

        /// <summary>
        /// Only builds the controls; the labels keep their placeholder text until Config runs.
        /// </summary>
        public ConfigForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigForm));
            this.buttonChangeDir = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.buttonLog = new System.Windows.Forms.Button();
            this.buttonLogFile = new System.Windows.Forms.Button();
            this.buttonSelectFile = new System.Windows.Forms.Button();
            this.folderBrowserDialogConfig = new System.Windows.Forms.FolderBrowserDialog();
            this.labelFilePath = new System.Windows.Forms.Label();
            this.labelHomeDir = new System.Windows.Forms.Label();
            this.labelLog = new System.Windows.Forms.Label();
            this.labelLogFile = new System.Windows.Forms.Label();
            this.labelLogName = new System.Windows.Forms.Label();
            this.labelSelectedFile = new System.Windows.Forms.Label();
            this.listBoxFile = new System.Windows.Forms.ListBox();
            this.openFileDialogConfig = new System.Windows.Forms.OpenFileDialog();
            this.textBoxLogFile = new System.Windows.Forms.TextBox();
            this.timerConfig = new System.Windows.Forms.Timer(this.components);
            this.labelCodeFile = new System.Windows.Forms.Label();
            this.buttonCodeFile = new System.Windows.Forms.Button();
            this.textBoxCodeFile = new System.Windows.Forms.TextBox();
            this.buttonRun = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonChangeDir
            // 
            this.buttonChangeDir.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonChangeDir.Location = new System.Drawing.Point(240, 24);
            this.buttonChangeDir.Name = "buttonChangeDir";
            this.buttonChangeDir.Size = new System.Drawing.Size(64, 48);
            this.buttonChangeDir.TabIndex = 38;
            this.buttonChangeDir.Text = "Change File Path";
            this.buttonChangeDir.Click += new System.EventHandler(this.buttonChangeDir_Click);
            this.buttonChangeDir.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ConfigForm_KeyDown);
            // 
            // buttonExit
            // 
            this.buttonExit.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonExit.Location = new System.Drawing.Point(429, 36);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(64, 24);
            this.buttonExit.TabIndex = 40;
            this.buttonExit.Text = "Exit";
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            this.buttonExit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ConfigForm_KeyDown);
            // 
            // buttonLog
            // 
            this.buttonLog.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonLog.Location = new System.Drawing.Point(264, 93);
            this.buttonLog.Name = "buttonLog";
            this.buttonLog.Size = new System.Drawing.Size(88, 21);
            this.buttonLog.TabIndex = 23;
            this.buttonLog.Text = "Is Off";
            this.buttonLog.Click += new System.EventHandler(this.buttonLog_Click);
            this.buttonLog.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ConfigForm_KeyDown);
            // 
            // buttonLogFile
            // 
            this.buttonLogFile.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonLogFile.Location = new System.Drawing.Point(128, 257);
            this.buttonLogFile.Name = "buttonLogFile";
            this.buttonLogFile.Size = new System.Drawing.Size(104, 21);
            this.buttonLogFile.TabIndex = 25;
            this.buttonLogFile.Text = "Change It";
            this.buttonLogFile.Click += new System.EventHandler(this.buttonLogFile_Click);
            this.buttonLogFile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ConfigForm_KeyDown);
            // 
            // buttonSelectFile
            // 
            this.buttonSelectFile.Location = new System.Drawing.Point(338, 24);
            this.buttonSelectFile.Name = "buttonSelectFile";
            this.buttonSelectFile.Size = new System.Drawing.Size(64, 48);
            this.buttonSelectFile.TabIndex = 39;
            this.buttonSelectFile.Text = "Select a File";
            this.buttonSelectFile.Click += new System.EventHandler(this.buttonSelectFile_Click);
            this.buttonSelectFile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ConfigForm_KeyDown);
            // 
            // labelFilePath
            // 
            this.labelFilePath.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelFilePath.Location = new System.Drawing.Point(24, 168);
            this.labelFilePath.Name = "labelFilePath";
            this.labelFilePath.Size = new System.Drawing.Size(648, 16);
            this.labelFilePath.TabIndex = 110;
            this.labelFilePath.Text = "File path: C:\\MMMMMMMMMMMM\\MMMMMMMMMM\\MMMMMMMMMMM\\MMMMMMMMM\\MMMMMM\\MMMMM";
            // 
            // labelHomeDir
            // 
            this.labelHomeDir.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelHomeDir.Location = new System.Drawing.Point(32, 132);
            this.labelHomeDir.Name = "labelHomeDir";
            this.labelHomeDir.Size = new System.Drawing.Size(640, 16);
            this.labelHomeDir.TabIndex = 101;
            this.labelHomeDir.Text = "Home Dir: C:\\MMMMMMMMMMMM\\MMMMMMMMMM\\MMMMMMMMMMM\\MMMMMMMMM\\MMMMMM\\MMMMM";
            // 
            // labelLog
            // 
            this.labelLog.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelLog.Location = new System.Drawing.Point(120, 94);
            this.labelLog.Name = "labelLog";
            this.labelLog.Size = new System.Drawing.Size(144, 16);
            this.labelLog.TabIndex = 9;
            this.labelLog.Text = "Log to file mode:";
            // 
            // labelLogFile
            // 
            this.labelLogFile.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelLogFile.Location = new System.Drawing.Point(48, 240);
            this.labelLogFile.Name = "labelLogFile";
            this.labelLogFile.Size = new System.Drawing.Size(424, 16);
            this.labelLogFile.TabIndex = 13;
            this.labelLogFile.Text = "Log File: <Not set>";
            // 
            // labelLogName
            // 
            this.labelLogName.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelLogName.Location = new System.Drawing.Point(360, 95);
            this.labelLogName.Name = "labelLogName";
            this.labelLogName.Size = new System.Drawing.Size(312, 16);
            this.labelLogName.TabIndex = 17;
            this.labelLogName.Text = "Log File: NoName.log";
            // 
            // labelSelectedFile
            // 
            this.labelSelectedFile.Location = new System.Drawing.Point(120, 204);
            this.labelSelectedFile.Name = "labelSelectedFile";
            this.labelSelectedFile.Size = new System.Drawing.Size(352, 16);
            this.labelSelectedFile.TabIndex = 148;
            this.labelSelectedFile.Text = "Selected file: NoName.log";
            // 
            // listBoxFile
            // 
            this.listBoxFile.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.listBoxFile.ItemHeight = 16;
            this.listBoxFile.Location = new System.Drawing.Point(480, 192);
            this.listBoxFile.Name = "listBoxFile";
            this.listBoxFile.ScrollAlwaysVisible = true;
            this.listBoxFile.Size = new System.Drawing.Size(200, 212);
            this.listBoxFile.TabIndex = 37;
            this.listBoxFile.SelectedIndexChanged += new System.EventHandler(this.listBoxFile_SelectedIndexChanged);
            this.listBoxFile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ConfigForm_KeyDown);
            // 
            // openFileDialogConfig
            // 
            this.openFileDialogConfig.Title = "<Title ?>";
            // 
            // textBoxLogFile
            // 
            this.textBoxLogFile.Location = new System.Drawing.Point(240, 256);
            this.textBoxLogFile.Name = "textBoxLogFile";
            this.textBoxLogFile.Size = new System.Drawing.Size(232, 22);
            this.textBoxLogFile.TabIndex = 27;
            this.textBoxLogFile.TextChanged += new System.EventHandler(this.textBoxLogFile_TextChanged);
            this.textBoxLogFile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ConfigForm_KeyDown);
            // 
            // timerConfig
            // 
            this.timerConfig.Enabled = true;
            this.timerConfig.Interval = 500;
            this.timerConfig.Tick += new System.EventHandler(this.timerConfig_Tick);
            // 
            // labelCodeFile
            // 
            this.labelCodeFile.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelCodeFile.Location = new System.Drawing.Point(41, 281);
            this.labelCodeFile.Name = "labelCodeFile";
            this.labelCodeFile.Size = new System.Drawing.Size(431, 16);
            this.labelCodeFile.TabIndex = 149;
            this.labelCodeFile.Text = "Code File: <Not set>";
            // 
            // buttonCodeFile
            // 
            this.buttonCodeFile.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonCodeFile.Location = new System.Drawing.Point(128, 300);
            this.buttonCodeFile.Name = "buttonCodeFile";
            this.buttonCodeFile.Size = new System.Drawing.Size(104, 21);
            this.buttonCodeFile.TabIndex = 150;
            this.buttonCodeFile.Text = "Change It";
            this.buttonCodeFile.Click += new System.EventHandler(this.buttonCodeFile_Click);
            this.buttonCodeFile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ConfigForm_KeyDown);
            // 
            // textBoxCodeFile
            // 
            this.textBoxCodeFile.Location = new System.Drawing.Point(242, 299);
            this.textBoxCodeFile.Name = "textBoxCodeFile";
            this.textBoxCodeFile.Size = new System.Drawing.Size(232, 22);
            this.textBoxCodeFile.TabIndex = 151;
            // 
            // buttonRun
            // 
            this.buttonRun.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonRun.Location = new System.Drawing.Point(58, 300);
            this.buttonRun.Name = "buttonRun";
            this.buttonRun.Size = new System.Drawing.Size(64, 21);
            this.buttonRun.TabIndex = 152;
            this.buttonRun.Text = "Run";
            this.buttonRun.Click += new System.EventHandler(this.buttonRun_Click);
            this.buttonRun.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ConfigForm_KeyDown);
            // 
            // ConfigForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 15);
            this.ClientSize = new System.Drawing.Size(680, 404);
            this.Controls.Add(this.buttonRun);
            this.Controls.Add(this.textBoxCodeFile);
            this.Controls.Add(this.buttonCodeFile);
            this.Controls.Add(this.labelCodeFile);
            this.Controls.Add(this.textBoxLogFile);
            this.Controls.Add(this.labelSelectedFile);
            this.Controls.Add(this.buttonSelectFile);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.buttonChangeDir);
            this.Controls.Add(this.buttonLogFile);
            this.Controls.Add(this.buttonLog);
            this.Controls.Add(this.listBoxFile);
            this.Controls.Add(this.labelLogName);
            this.Controls.Add(this.labelLogFile);
            this.Controls.Add(this.labelFilePath);
            this.Controls.Add(this.labelHomeDir);
            this.Controls.Add(this.labelLog);
            this.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ConfigForm";
            this.Text = "ConfigForm";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ConfigForm_Closing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ConfigForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        //-----------------------------------------------
        // Configuration
        //

        // Main
        public void Config() 
        {
            // On double activation
            if (Common.configUp) Dispose(true);
            else {
                string str;
                // Set before the fields are filled so that a further Config call, while this stays
                // true, disposes that form instead of showing a second one.
                Common.configUp = true;

                // Set form fields
                this.Text = Global.title + " - Configuration";
                // The home directory label is set only here; the timer refresh does not redraw it.
                str = "Home Dir: " + Common.homeDir;
                labelHomeDir.Text = str;
                // Set Log Config
                timerConfig_Tick();
                // Text box focus
                textBoxLogFile.Focus();
                // Filled last, after the timer refresh has set the labels and buttons.
                GetFileNames();
            }
        }

        /// <summary>
        /// Lists matching file names from the current directory, not from Common.selectPath.
        /// selectFilter 2 gives *.EaC, anything above 2 gives *.*, and 1, 0 or a negative value
        /// gives *.log. These match the 1-based filter indexes of the open-file dialog.
        /// </summary>
        private void GetFileNames()
        {
            try
            {
                DirectoryInfo dir = new DirectoryInfo(System.Environment.CurrentDirectory);
                listBoxFile.Items.Clear();
                string str = "*.log";
                if (Common.selectFilter == 2) str = "*.EaC";
                if (Common.selectFilter > 2) str = "*.*";
                FileInfo[] fileInfo = dir.GetFiles(str);

                // Loop through the list of files in the directory. 
                for(int i = 0; i < fileInfo.Length; i++) 
                { 
                    // Print the file name. 
                    FileInfo file = fileInfo[i]; 
                    listBoxFile.Items.Add(file.Name);
                } 
            }
            catch (System.Exception e)
            {
                // On failure the list stays cleared or partly filled, and the error goes to
                // Common.ReportError.
                Common.ReportError("GetFileNames:", e.Message);
            }
        }

        // Set new home directory
        private void buttonChangeDir_Click(object sender, System.EventArgs e)
        {
            folderBrowserDialogConfig.SelectedPath = System.Environment.CurrentDirectory;
            folderBrowserDialogConfig.Description = Global.title + " - Select a file path";
            // The dialog result is not checked, so the directory set next is whatever SelectedPath
            // holds afterwards, which starts as the current directory.
            folderBrowserDialogConfig.ShowDialog();
            Directory.SetCurrentDirectory(folderBrowserDialogConfig.SelectedPath);
            // selectPath is kept equal to the new current directory, and the list is then reloaded
            // from it.
            Common.selectPath = System.Environment.CurrentDirectory;
            GetFileNames();
        }

        private void buttonExit_Click(object sender, System.EventArgs e)
        {
            // Clearing the flag lets a later Config call open a new form.
            Common.configUp = false;
            Dispose(true);
        }

        //------------------------------------------

        // Toggle Log to file
        private void buttonLog_Click(object sender, System.EventArgs e)
        {
            Common.ToggleLogg();
            // DisplayLog reads Common.logg after the toggle, so the button text shows the new
            // state.
            DisplayLog();
            buttonLog.Focus();
        }

        //-------------------------------------------
        //
        // Set path name of script program

        private void buttonSelectFile_Click(object sender, System.EventArgs e)
        {
            string str = System.Environment.CurrentDirectory;
            // Reset drops the settings from the last use, so every property the dialog needs is
            // set again below.
            openFileDialogConfig.Reset();
            openFileDialogConfig.InitialDirectory = str;
            openFileDialogConfig.Filter = "Log files (*.log)|*.log|Code files (*.EaC)|*.eac|All files(*.*)|*.*";
            // FilterIndex is 1-based: 1 is log files, 2 is code files and 3 is all files.
            openFileDialogConfig.FilterIndex = Common.selectFilter;
            openFileDialogConfig.RestoreDirectory = false;
            openFileDialogConfig.Title = Global.title + " - Select a file";
            if (openFileDialogConfig.ShowDialog() == DialogResult.OK) 
            {
                str = openFileDialogConfig.FileName;
                // The full name is split at its last directory separator. For example, "/a/b.log"
                // gives the path "/a" and the file "b.log", and "/b.log" the root path "/".
                int i = str.LastIndexOf(Path.DirectorySeparatorChar);
                Common.selectPath = Path.GetDirectoryName(str);
                Common.selectFile = str.Substring(i+1);
                // The current directory moves to the chosen file's folder, so GetFileNames lists
                // that folder.
                Directory.SetCurrentDirectory(Common.selectPath);
                labelSelectedFile.Text = "Selected file: " + Common.selectFile;
            }
            // Stored even when the dialog is cancelled, so the list filter follows the last filter
            // type shown in the dialog.
            Common.selectFilter = openFileDialogConfig.FilterIndex;
            GetFileNames();
        }

        // Open file for logging
        private void buttonLogFile_Click(object sender, System.EventArgs e)
        {
            buttonLogFile_Click();
        }
        /// <summary>
        /// Non-empty text is normalized by FixFName with the "log" extension and becomes
        /// Common.logFileNew. An empty box is only refilled, from selectFile first and otherwise
        /// from logFileNew, and logFileNew is left unchanged. For example, an empty box with
        /// selectFile "b.log" shows "b.log", which takes effect on the next apply.
        /// </summary>
        private void buttonLogFile_Click()
        {
            Common.DoubleSpace();
            string str = textBoxLogFile.Text;
            if (str != "") 
            {
                Common.FixFName(ref str, "log");
                // Assigning Text raises TextChanged again; the normalized name has no trailing
                // space, so that handler does not apply it a second time.
                textBoxLogFile.Text = str;
                Common.logFileNew = str;
            }
            else 
            {
                if (Common.selectFile == "") 
                {
                    if (Common.logFileNew != "") textBoxLogFile.Text = Common.logFileNew;
                }
                else 
                {
                    textBoxLogFile.Text = Common.selectFile;
                }
            }
            DisplayLogFile();
            RunForm.FocusOutputEnd();
            textBoxLogFile.Focus();
            // Puts the caret after the last character so typing continues at the end.
            textBoxLogFile.SelectionStart = textBoxLogFile.Text.Length;
        }

        private void DisplayLog()
        {
            if (Common.logg) buttonLog.Text = ("Is On"); else buttonLog.Text = ("Is Off");
        }

        private void DisplayLogName()
        {
            // Shows Common.logFile, not the logFileNew value edited on this form, and only while
            // logging is on.
            if (Common.logg) labelLogName.Text = ("To log file: " + Common.logFile); else labelLogName.Text = ("");
        }

        private void DisplayLogFile()
        {
            string str = Common.logFileNew;
            // The default name is only shown here; it is not stored in Common.
            if (str == "") str = "EasterCS.log";
            labelLogFile.Text = ("Log File: " + str);
        }

        //-----------------------------------------------
        //
        private void listBoxFile_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int n = listBoxFile.SelectedIndex;
            // SelectedIndex is -1 when nothing is selected, for example after GetFileNames clears
            // the list.
            if (n < 0) return;
            Common.selectFile = listBoxFile.Items[n].ToString();
        }

        private void ConfigForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Return applies the log file name only while its button is enabled, that is, while
            // Common.running is false. textBoxCodeFile has no KeyDown handler, so Return there
            // does nothing here.
            if (e.KeyCode == Keys.Return)
            {
                if (buttonLogFile.Enabled) buttonLogFile_Click();
            }
            if (e.KeyCode == Keys.Escape) 
            {
                Common.configUp = false;
                Dispose(true);
            }
        }

        private void textBoxLogFile_TextChanged(object sender, System.EventArgs e)
        {
            // Don't want to update Log info if a thread is Right Now trying to access it.
            if (Common.running) return;
            // Leading spaces are removed at once, so the name can never start with a space.
            textBoxLogFile.Text = textBoxLogFile.Text.TrimStart(' ');
            string str = textBoxLogFile.Text;
            int n = str.Length;
            // If no characters are remaining
            if (n == 0)
            {
                // An emptied box re-enables the apply button and is not applied.
                buttonLogFile.Enabled = true;
                return;
            }
            // If new character is ' '? (Trim off whitespace, unless backspaced over)
            if (str[n-1] == ' ')
            {
                // A trailing space works like Return: the text is trimmed, and then it is applied.
                // For example, typing "run.log " leaves "run.log" and sets it as the new log file.
                textBoxLogFile.Text = textBoxLogFile.Text.Trim(' ');
                textBoxLogFile.SelectionStart = textBoxLogFile.Text.Length;
                if (buttonLogFile.Enabled) buttonLogFile_Click(); // Apply config
                return;
            }
        }

        private void timerConfig_Tick(object sender, System.EventArgs e)
        {
            // Runs every 500 ms from construction. Once the run form is gone, this form clears its
            // flag and disposes itself.
            if (Global.runFormUp == false) 
            {
                Common.configUp = false;
                Dispose(true);
            }
            else timerConfig_Tick();
        }
        /// <summary>
        /// Also called directly from Config, so the labels are correct before the first tick.
        /// </summary>
        private void timerConfig_Tick()
        {
            DisplayLog();
            labelFilePath.Text = ("File path: " + System.Environment.CurrentDirectory);
            labelSelectedFile.Text = ("Selected file: " + Common.selectFile);
            DisplayLogFile();
            DisplayLogName();
            DisplayCodeFile();

            // Only the directory and log-file buttons follow Common.running; the select-file,
            // code-file and run buttons stay enabled.
            if (Common.running) 
            {
                buttonChangeDir.Enabled = false;
                buttonLogFile.Enabled = false;
            }
            else
            {
                buttonChangeDir.Enabled = true;
                buttonLogFile.Enabled = true;
            }
        }

        /// <summary>
        /// Covers closing from the title bar; the Exit button, Escape and the timer clear the flag
        /// themselves.
        /// </summary>
        private void ConfigForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // When clicking the X button
            Common.configUp = false;
        }

        //----------------------------------------------------
        // Code File
        //
        private void buttonCodeFile_Click(object sender, System.EventArgs e)
        {
            buttonCodeFile_Click();
        }
        /// <summary>
        /// Works like the log-file apply, but uses the "EaC" extension and Common.codeFile. A
        /// non-empty box is normalized and stored; an empty box is refilled from selectFile or,
        /// failing that, from codeFile.
        /// </summary>
        private void buttonCodeFile_Click()
        {
            Common.DoubleSpace();
            string str = textBoxCodeFile.Text;
            if (str != "") 
            {
                Common.FixFName(ref str, "EaC");
                textBoxCodeFile.Text = str;
                Common.codeFile = str;
            }
            else 
            {
                if (Common.selectFile == "") 
                {
                    if (Common.codeFile != "") textBoxCodeFile.Text = Common.codeFile;
                }
                else 
                {
                    textBoxCodeFile.Text = Common.selectFile;
                }
            }
            DisplayCodeFile();
            RunForm.FocusOutputEnd();
            textBoxCodeFile.Focus();
            textBoxCodeFile.SelectionStart = textBoxCodeFile.Text.Length;
        }

        private void DisplayCodeFile()
        {
            string str = Common.codeFile;
            // The fallback name is for display only; Common.codeFile stays empty.
            if (str == "") str = "EasterCS.EaC";
            labelCodeFile.Text = ("Code File: " + str);
        }

        private void buttonRun_Click(object sender, System.EventArgs e)
        {
            // The form passes no arguments; Common.Run works from the shared settings set on this
            // form.
            Common.Run();
        }

    }
}
