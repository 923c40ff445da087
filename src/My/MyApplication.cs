using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.VisualBasic.ApplicationServices;

namespace HiddenFilesVirusRemover.My
{
    /// <summary>
    /// The application object behind My.Application: the program's start and its main form.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    [GeneratedCodeAttribute("MyTemplate", "10.0.0.0")]
    internal class MyApplication : WindowsFormsApplicationBase
    {
        [DebuggerStepThroughAttribute]
        public MyApplication()
        {
            // Read by MySettings.AutoSaveSettings when the application shuts down.
            SaveMySettingsOnExit = true;
        }

        [STAThread]
        [DebuggerHiddenAttribute]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        internal static void Main(string[] args)
        {
            MyProject.Application.Run(args);
        }

        [DebuggerStepThroughAttribute]
        protected override void OnCreateMainForm()
        {
            MainForm = new global::HiddenFilesVirusRemover.HiddenFilesVirusRemover();
        }
    }
}
