/*
 * Empty sealed ApplicationBase subclass whose per-context instance MyProject's application
 * provider creates; all behavior is inherited.
 */
using Microsoft.VisualBasic.ApplicationServices;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

[EditorBrowsable(EditorBrowsableState.Never), GeneratedCode("MyTemplate", "8.0.0.0")]
internal sealed class MyApplication : ApplicationBase
{
    [DebuggerNonUserCode]
    public MyApplication()
    {
    }
}
