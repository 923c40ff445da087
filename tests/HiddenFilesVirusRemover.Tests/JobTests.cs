using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// The tests share one display, the working directory and window names such as "HFVR".
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HiddenFilesVirusRemover.Tests
{
    public class JobTests
    {
        // Start and Exit: the built program's own start, its window, then its Exit button
        [Fact]
        public void StartOpensTheWindowAndExitEndsTheProgram()
        {
            // The built program beside the tests, with its config (xunit may shadow-copy the assembly alone)
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HiddenFilesVirusRemover.exe");
            var start = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, WorkingDirectory = NewFolder("start") };
            using (Process program = Process.Start(start))
            {
                try
                {
                    foreach (string name in new[] { "HFVR", "Select Drive or Folder", "Scan Now", "About", "V0.3" })
                    {
                        Assert.NotEqual("", Xdotool("search --sync --onlyvisible --name \"^" + name + "$\""));
                    }
                    string exit = Xdotool("search --sync --onlyvisible --name ^Exit$").Split('\n')[0];
                    // The window may still be moving into place when it first shows, so the click is repeated
                    for (int tries = 0; tries < 20 && !program.WaitForExit(1000); tries++)
                    {
                        Xdotool("mousemove --window " + exit + " 5 5 click 1");
                    }
                    Assert.True(program.WaitForExit(10000));
                    Assert.Equal(0, program.ExitCode);
                }
                finally
                {
                    if (!program.HasExited) program.Kill();
                }
            }
        }

        // Select Drive or Folder: Cancel changes nothing; OK shows the path, resets the bar and enables Scan Now
        [Fact]
        public void SelectDriveOrFolderShowsTheChosenFolder()
        {
            string folder = NewFolder("chosen");
            using (var form = new HiddenFilesVirusRemover())
            {
                form.Show();
                Assert.Equal("Browse For Folder", Choose(form, folder, "Cancel").Text);
                Assert.Equal("None", form.RichTextBox1.Text);
                Assert.False(form.Button2.Enabled);

                form.ProgressBar1.Value = 100;
                Choose(form, folder, "OK");
                Assert.Equal(folder, form.RichTextBox1.Text);
                Assert.Equal(0, form.ProgressBar1.Value);
                Assert.True(form.Button2.Enabled);
            }
        }

        // Scan Now: the script for the chosen folder, then the refused start shown in a message box
        [Fact]
        public void ScanNowWritesTheScriptAndShowsTheRefusedStart()
        {
            string folder = NewFolder("scanned");
            string script = Scan(folder, out Form box, out HiddenFilesVirusRemover form);
            Assert.Equal("MessageBoxForm", box.GetType().Name);
            string quoted = "\"" + folder + "\"";
            Assert.Equal(new[]
            {
                "@echo off",
                "cmd.exe /c takeown /f " + quoted + " && icacls " + quoted + " /grant administrators:F",
                "cmd.exe /c takeown /f " + quoted + " /r /d y && icacls " + quoted + " /grant administrators:F /t",
                "attrib \"" + Path.Combine(folder, "*.*") + "\" /s /d -h -s -r -a",
                "del /S /F /Q \"" + Path.Combine(folder, "*.lnk") + "\"",
                "del HFVR.bat",
            }, script.TrimEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.None));
            Assert.Equal("", form.Label5.Text);
            Assert.Equal(0, form.ProgressBar1.Value);

            // A working directory that can't be written (even by root) shows the failure in the box too
            Assert.Null(Scan(folder, out box, out form, "/proc"));
            Assert.Equal("MessageBoxForm", box.GetType().Name);
        }

        // The quoting that Scan Now rests on: % is doubled everywhere, a trailing backslash inside the quotes
        [Fact]
        public void ScanNowEscapesPercentAndTrailingBackslash()
        {
            string folder = NewFolder("50%off\\");
            string[] lines = Scan(folder, out Form box, out HiddenFilesVirusRemover form).Split('\n');
            Assert.DoesNotContain(lines, line => line.Contains("50%off"));
            Assert.Equal(4, lines.Count(line => line.Contains("50%%off")));
            Assert.Contains("takeown /f \"" + folder.Replace("%", "%%") + "\\\" && icacls", lines[1]);
        }

        // About: an information box captioned HFVR
        [Fact]
        public void AboutShowsTheInformationBox()
        {
            using (var form = new HiddenFilesVirusRemover())
            {
                form.Show();
                Form box = Answer(form, form.Button4, "OK");
                Assert.Equal("MessageBoxForm", box.GetType().Name);
                Assert.Equal("HFVR", box.Text);
            }
        }

        // Chooses the folder in the form's dialog, clicks Scan Now in the given or a fresh working
        // directory, closes the box that opens and returns the script written there, if any
        private static string Scan(string folder, out Form box, out HiddenFilesVirusRemover scanned, string work = null)
        {
            string before = Environment.CurrentDirectory;
            Environment.CurrentDirectory = work ?? NewFolder("work");
            try
            {
                using (var form = new HiddenFilesVirusRemover())
                {
                    scanned = form;
                    form.Show();
                    Choose(form, folder, "OK");
                    box = Answer(form, form.Button2, "OK");
                    return File.Exists("HFVR.bat") ? File.ReadAllText("HFVR.bat") : null;
                }
            }
            finally
            {
                Environment.CurrentDirectory = before;
            }
        }

        private static Form Choose(HiddenFilesVirusRemover form, string folder, string answer)
        {
            form.FolderBrowserDialog1.SelectedPath = folder;
            return Answer(form, form.Button1, answer);
        }

        // Clicks the button and answers the first dialog or box that it opens; returns that box
        private static Form Answer(Form form, Button button, string answer)
        {
            Form box = null;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    box = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open != form && open.Visible);
                    if (box == null) return;
                    timer.Stop();
                    ((Button)Find(box, answer)).PerformClick();
                };
                timer.Start();
                button.PerformClick();
            }
            Assert.NotNull(box);
            return box;
        }

        private static Control Find(Control parent, string text)
        {
            return parent.Text == text ? parent : parent.Controls.Cast<Control>().Select(child => Find(child, text)).FirstOrDefault(found => found != null);
        }

        private static string NewFolder(string name)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), name);
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static string Xdotool(string arguments)
        {
            var start = new ProcessStartInfo("timeout", "30 xdotool " + arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process xdotool = Process.Start(start))
            {
                string output = xdotool.StandardOutput.ReadToEnd().Trim();
                xdotool.WaitForExit();
                Assert.Equal(0, xdotool.ExitCode);
                return output;
            }
        }
    }
}
