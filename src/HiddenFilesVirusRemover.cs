/*
 * Shows a small fixed-size dialog that lets the user pick a folder and then writes and runs a
 * batch script against it. The script takes ownership of the folder and its contents, grants the
 * administrators group full control, clears the hidden, system, read-only and archive attributes,
 * and deletes every .lnk file below it. The chosen path is held only as the text of the read-only
 * rich text box. Changing that text enables the Scan button, and Scan reads the path back from the
 * box. The button and text-box properties attach their handlers when InitializeComponent assigns
 * them, so controls must be set through the properties and not through the backing fields.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace HiddenFilesVirusRemover
{
    public class HiddenFilesVirusRemover : Form
    {
        // Designer-managed components and state

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Backing fields for the properties further down. InitializeComponent assigns the
        /// properties instead of these fields, so the Click and TextChanged handlers get attached.
        /// </summary>
        private Button _Button1;
        private Button _Button2;
        private RichTextBox _RichTextBox1;
        private Label _Label1;
        private FolderBrowserDialog _FolderBrowserDialog1;
        private Label _Label5;
        private TabControl _TabControl1;
        private TabPage _TabPage1;
        private Button _Button3;
        private ProgressBar _ProgressBar1;
        private Button _Button5;
        private Button _Button4;
        private ToolTip _ToolTip1;
        private Label _Label2;

        [global::System.Diagnostics.DebuggerNonUserCode]
        public HiddenFilesVirusRemover()
        {
            // Form1_Load runs when the form is first shown, after InitializeComponent has created
            // the controls it changes. Its reset of the Scan button depends on running after that
            // setup.
            Load += new System.EventHandler(Form1_Load);
            InitializeComponent();
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            // The finally block makes base.Dispose run even if disposing the component container
            // throws.
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Each control is assigned through its property, so Button1, Button2, Button4, Button5 and
        /// RichTextBox1 get their handlers here. Setting RichTextBox1.Text to "None" below already
        /// fires RichTextBox1_TextChanged and enables Scan.
        /// </summary>
        [global::System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            // Components
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HiddenFilesVirusRemover));

            // Controls
            Button1 = new Button();
            Button2 = new Button();
            RichTextBox1 = new RichTextBox();
            Label1 = new Label();
            FolderBrowserDialog1 = new FolderBrowserDialog();
            Label5 = new Label();
            TabControl1 = new TabControl();
            TabPage1 = new TabPage();
            Button5 = new Button();
            Button4 = new Button();
            ProgressBar1 = new ProgressBar();
            Button3 = new Button();
            ToolTip1 = new ToolTip(components);
            Label2 = new Label();

            // Layout start
            TabControl1.SuspendLayout();
            TabPage1.SuspendLayout();
            SuspendLayout();

            // Button1
            Button1.Location = new System.Drawing.Point(3, 10);
            Button1.Name = "Button1";
            Button1.Size = new System.Drawing.Size(157, 29);
            Button1.TabIndex = 0;
            Button1.Text = "Select Drive or Folder";
            ToolTip1.SetToolTip(Button1, "Select your location");
            Button1.UseVisualStyleBackColor = true;

            // Button2
            Button2.Location = new System.Drawing.Point(182, 14);
            Button2.Name = "Button2";
            Button2.Size = new System.Drawing.Size(157, 25);
            Button2.TabIndex = 1;
            Button2.Text = "Scan Now";
            ToolTip1.SetToolTip(Button2, "Scan selected location");
            Button2.UseVisualStyleBackColor = true;

            // RichTextBox1
            RichTextBox1.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            RichTextBox1.BorderStyle = BorderStyle.FixedSingle;
            RichTextBox1.DetectUrls = false;
            RichTextBox1.Enabled = false;
            RichTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            RichTextBox1.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            RichTextBox1.Location = new System.Drawing.Point(3, 48);
            RichTextBox1.Name = "RichTextBox1";
            RichTextBox1.ReadOnly = true;
            RichTextBox1.Size = new System.Drawing.Size(157, 31);
            RichTextBox1.TabIndex = 2;
            RichTextBox1.Text = "None";

            // Label1
            Label1.AutoSize = true;
            Label1.Location = new System.Drawing.Point(263, 189);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(0, 13);
            Label1.TabIndex = 3;

            // Label5
            Label5.AutoSize = true;
            Label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Label5.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            Label5.Location = new System.Drawing.Point(96, 82);
            Label5.Name = "Label5";
            Label5.Size = new System.Drawing.Size(51, 15);
            Label5.TabIndex = 11;
            Label5.Text = "Label5";

            // TabControl1
            TabControl1.Controls.Add(TabPage1);
            TabControl1.Location = new System.Drawing.Point(0, -20);
            TabControl1.Name = "TabControl1";
            TabControl1.Padding = new System.Drawing.Point(10, 3);
            TabControl1.SelectedIndex = 0;
            TabControl1.Size = new System.Drawing.Size(601, 412);
            TabControl1.TabIndex = 18;

            // TabPage1
            TabPage1.BackColor = System.Drawing.Color.GhostWhite;
            TabPage1.BackgroundImageLayout = ImageLayout.Zoom;
            TabPage1.Controls.Add(Label2);
            TabPage1.Controls.Add(Button5);
            TabPage1.Controls.Add(Button4);
            TabPage1.Controls.Add(Label5);
            TabPage1.Controls.Add(Button2);
            TabPage1.Controls.Add(RichTextBox1);
            TabPage1.Controls.Add(Button1);
            TabPage1.Controls.Add(ProgressBar1);
            TabPage1.Controls.Add(Button3);
            TabPage1.Location = new System.Drawing.Point(4, 22);
            TabPage1.Name = "TabPage1";
            TabPage1.Padding = new System.Windows.Forms.Padding(3);
            TabPage1.Size = new System.Drawing.Size(593, 386);
            TabPage1.TabIndex = 0;
            TabPage1.Text = "Main";

            // Button5 (Exit)
            Button5.Location = new System.Drawing.Point(182, 73);
            Button5.Name = "Button5";
            Button5.Size = new System.Drawing.Size(157, 22);
            Button5.TabIndex = 20;
            Button5.Text = "Exit";
            ToolTip1.SetToolTip(Button5, "Exit");
            Button5.UseVisualStyleBackColor = true;

            // Button4 (About)
            Button4.Location = new System.Drawing.Point(182, 45);
            Button4.Name = "Button4";
            Button4.Size = new System.Drawing.Size(157, 22);
            Button4.TabIndex = 19;
            Button4.Text = "About";
            ToolTip1.SetToolTip(Button4, "About this program");
            Button4.UseVisualStyleBackColor = true;

            // ProgressBar1
            ProgressBar1.Location = new System.Drawing.Point(3, 101);
            ProgressBar1.Name = "ProgressBar1";
            ProgressBar1.Size = new System.Drawing.Size(336, 21);
            ProgressBar1.TabIndex = 16;

            // Button3 (Open Destination)
            Button3.Location = new System.Drawing.Point(206, 319);
            Button3.Name = "Button3";
            Button3.Size = new System.Drawing.Size(183, 38);
            Button3.TabIndex = 13;
            Button3.Text = "Open Destination";
            Button3.UseVisualStyleBackColor = true;

            // Label2
            Label2.AutoSize = true;
            Label2.Location = new System.Drawing.Point(3, 82);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(29, 13);
            Label2.TabIndex = 21;
            Label2.Text = "V0.3";

            // HiddenFilesVirusRemover
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.SkyBlue;
            ClientSize = new System.Drawing.Size(355, 135);
            Controls.Add(TabControl1);
            Controls.Add(Label1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            ImeMode = ImeMode.Off;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "HiddenFilesVirusRemover";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "HFVR";

            TabControl1.ResumeLayout(false);
            TabPage1.ResumeLayout(false);
            TabPage1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        // Control properties with event wiring (WithEvents substitutes)
        internal virtual Button Button1
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return _Button1; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // A fresh delegate can still remove the old subscription, because delegates
                // compare equal when their target and method match. Replacing the button therefore
                // moves the handler and does not attach it twice.
                EventHandler handler = new EventHandler(Button1_Click);
                if (_Button1 != null) _Button1.Click -= handler;
                _Button1 = value;
                if (_Button1 != null) _Button1.Click += handler;
            }
        }

        internal virtual Button Button2
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return _Button2; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(Button2_Click);
                if (_Button2 != null) _Button2.Click -= handler;
                _Button2 = value;
                if (_Button2 != null) _Button2.Click += handler;
            }
        }

        internal virtual RichTextBox RichTextBox1
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return _RichTextBox1; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // This also fires for the initial "None" text and for Clear(), and each time it
                // enables the Scan button.
                EventHandler handler = new EventHandler(RichTextBox1_TextChanged);
                if (_RichTextBox1 != null) _RichTextBox1.TextChanged -= handler;
                _RichTextBox1 = value;
                if (_RichTextBox1 != null) _RichTextBox1.TextChanged += handler;
            }
        }

        internal virtual Label Label1
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return _Label1; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label1 = value; }
        }

        internal virtual FolderBrowserDialog FolderBrowserDialog1
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return _FolderBrowserDialog1; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _FolderBrowserDialog1 = value; }
        }

        internal virtual Label Label5
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return _Label5; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label5 = value; }
        }

        internal virtual TabControl TabControl1
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return _TabControl1; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _TabControl1 = value; }
        }

        internal virtual TabPage TabPage1
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return _TabPage1; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _TabPage1 = value; }
        }

        internal virtual Button Button3
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return _Button3; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Button3 = value; }
        }

        internal virtual ProgressBar ProgressBar1
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return _ProgressBar1; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _ProgressBar1 = value; }
        }

        internal virtual Button Button5
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return _Button5; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(Button5_Click);
                if (_Button5 != null) _Button5.Click -= handler;
                _Button5 = value;
                if (_Button5 != null) _Button5.Click += handler;
            }
        }

        internal virtual Button Button4
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return _Button4; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(Button4_Click);
                if (_Button4 != null) _Button4.Click -= handler;
                _Button4 = value;
                if (_Button4 != null) _Button4.Click += handler;
            }
        }

        internal virtual ToolTip ToolTip1
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return _ToolTip1; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _ToolTip1 = value; }
        }

        internal virtual Label Label2
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return _Label2; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _Label2 = value; }
        }

        // Events

        // Default initializations on load
        private void Form1_Load(object sender, EventArgs e)
        {
            // This clears the placeholder status text. Disabling Scan here undoes the enable
            // caused by the initial "None" text, so Scan stays off until a folder has been picked.
            Label5.Text = "";
            Button2.Enabled = false;
        }

        // Select drive or folder
        public void Button1_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves the earlier path, the progress bar and the status
            // untouched.
            if (FolderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                // Clear() and the Text assignment both raise TextChanged, which turns the Scan
                // button on.
                RichTextBox1.Clear();
                ProgressBar1.Value = 0;
                var di = new DirectoryInfo(FolderBrowserDialog1.SelectedPath);
                // The text box is the only place the selected path is kept, and Button2_Click
                // reads it back from here.
                RichTextBox1.Text = FolderBrowserDialog1.SelectedPath;
            }
        }

        // Quotes a path for use as a single argument inside the batch file
        private static string QuoteForBatch(string value)
        {
            // Doubling each percent sign keeps cmd from expanding parts of the path as variables
            // inside the script. For example, 50%off becomes 50%%off.
            string quoted = value.Replace("%", "%%");
            // A trailing backslash right before the closing quote would escape that quote under
            // the usual Windows argument parsing. Doubling it turns D:\ into "D:\\", which still
            // means D:\.
            if (quoted.EndsWith("\\"))
            {
                quoted += "\\";
            }
            return "\"" + quoted + "\"";
        }

        // Scan Now
        public void Button2_Click(object sender, EventArgs e)
        {
            // Scan is enabled only after a folder selection, so this holds the chosen path,
            // already without quotes.
            string folderPath = RichTextBox1.Text;
            string quotedPath = QuoteForBatch(folderPath);

            // Generates a BAT
            var bat = new StringBuilder();
            // The script is assembled line by line. Every path in it goes through QuoteForBatch so
            // spaces and percent signs survive.
            bat.AppendLine("@echo off");
            // This first takes ownership of the folder itself and then grants the administrators
            // group full control. The && makes icacls run only if takeown succeeds.
            bat.AppendLine("cmd.exe /c takeown /f " + quotedPath + " && icacls " + quotedPath + " /grant administrators:F");
            // /r recurses into all contents and /d y answers yes to prompts on folders that cannot
            // be listed, so the script never stops for input; icacls /t grants on all contents too.
            bat.AppendLine("cmd.exe /c takeown /f " + quotedPath + " /r /d y && icacls " + quotedPath + " /grant administrators:F /t");
            // Path.Combine turns D:\ into D:\*.* and D:\x into D:\x\*.*. The /s and /d switches
            // apply the attribute removal to files and folders in every subfolder.
            bat.AppendLine("attrib " + QuoteForBatch(Path.Combine(folderPath, "*.*")) + " /s /d -h -s -r -a");
            // /S deletes matching .lnk files in all subfolders, /F includes read-only ones, and /Q
            // skips the confirmation prompt.
            bat.AppendLine("del /S /F /Q " + QuoteForBatch(Path.Combine(folderPath, "*.lnk")));
            // The script deletes itself as its last step. The relative name matches the relative
            // path WriteAllText used, which assumes the script runs in the same working directory.
            bat.AppendLine("del HFVR.bat");

            try
            {
                // The relative path writes into the current working directory and overwrites any
                // earlier HFVR.bat.
                File.WriteAllText("HFVR.bat", bat.ToString());

                // The script never refers to %1, so the "0" argument has no effect on what it
                // does.
                Process process = Process.Start("HFVR.bat", "0");
                // This blocks the UI thread until the script ends, so the form cannot respond
                // while the script runs.
                process.WaitForExit();
                if (process.HasExited)
                {
                    // The bar only ever shows 0 or its maximum.
                    ProgressBar1.Value = ProgressBar1.Maximum;
                }
                // Close frees the process handle. Success is shown no matter how the script ended,
                // because its exit code is never read.
                process.Close();
                Label5.Text = "Success!";
            }
            catch (Exception ex)
            {
                // Catches failures to write the script or to start the process; errors inside the
                // batch commands are not seen here.
                MessageBox.Show(ex.Message);
            }
        }

        // Just to make button2 work
        private void RichTextBox1_TextChanged(object sender, EventArgs e)
        {
            // Moving focus to Scan lets the user start the scan right after selecting a folder.
            Button2.Enabled = true;
            Button2.Focus();
        }

        // Exit
        private void Button5_Click(object sender, EventArgs e)
        {
            // EndApp ends the whole process straight away, like the Visual Basic End statement,
            // without going through the normal form close.
            Microsoft.VisualBasic.CompilerServices.ProjectData.EndApp();
        }

        // About
        private void Button4_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Hidden Files Virus Remover is a tool that help you to recover from virus shortcut. Created by Alex Doe, Sam Roe, Kim Poe.", "HFVR", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
