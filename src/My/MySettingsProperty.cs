/*
 * Gives the shared settings object the name My.Settings by forwarding to MySettings.Default, so
 * the first access also registers that class's save-on-shutdown handler.
 */
using System.ComponentModel.Design;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Diagnostics;

namespace HiddenFilesVirusRemover.My
{
    [HideModuleName]
    [DebuggerNonUserCodeAttribute]
    [StandardModuleAttribute]
    internal static class MySettingsProperty
    {
        [HelpKeyword("My.Settings")]
        internal static MySettings Settings
        {
            get { return MySettings.Default; }
        }
    }
}
