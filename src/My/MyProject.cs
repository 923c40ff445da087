using System.CodeDom.Compiler;
using System.ComponentModel.Design;
using System.Diagnostics;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace HiddenFilesVirusRemover.My
{
    /// <summary>
    /// Module-style holder exposing the program's one application object under the name
    /// My.Application.
    /// </summary>
    [HideModuleName]
    [GeneratedCodeAttribute("MyTemplate", "10.0.0.0")]
    [StandardModuleAttribute]
    internal static class MyProject
    {
        private static readonly MyApplication application = new MyApplication();

        [HelpKeyword("My.Application")]
        internal static MyApplication Application
        {
            [DebuggerHiddenAttribute]
            get { return application; }
        }
    }
}
