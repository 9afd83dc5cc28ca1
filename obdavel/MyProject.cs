/*
 * Holds lazily created, per-context singletons for the Visual Basic My objects: computer,
 * application, user and web services. Each static field is a ContextSingleton created at type
 * initialization, but the object it wraps is not built until GetOrCreate runs. GetOrCreate returns
 * the instance already stored for the current context or, on first use there, builds one with the
 * parameterless constructor and stores it.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.MyServices.Internal;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

[StandardModule, HideModuleName, GeneratedCode("MyTemplate", "8.0.0.0")]
internal sealed class MyProject
{
    private static readonly MyProject.ContextSingleton<MyComputer> computerProvider = new MyProject.ContextSingleton<MyComputer>();
    private static readonly MyProject.ContextSingleton<MyApplication> applicationProvider = new MyProject.ContextSingleton<MyApplication>();
    private static readonly MyProject.ContextSingleton<User> userProvider = new MyProject.ContextSingleton<User>();
    private static readonly MyProject.ContextSingleton<MyProject.MyWebServices> webServicesProvider = new MyProject.ContextSingleton<MyProject.MyWebServices>();

    /// <summary>
    /// The attribute groups types derived from SoapHttpClientProtocol under this class and names
    /// the members used to create and dispose their instances; the class holds no state of its own.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MyGroupCollection("System.Web.Services.Protocols.SoapHttpClientProtocol", "Create__Instance__", "Dispose__Instance__", "")]
    internal sealed class MyWebServices
    {
        [DebuggerHidden, EditorBrowsable(EditorBrowsableState.Never)]
        public MyWebServices()
        {
        }
        /// <summary>
        /// These overrides only forward to object, so equality stays reference equality while the
        /// attributes hide the members from IntelliSense and debugger stepping.
        /// </summary>
        [DebuggerHidden, EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Equals(object o)
        {
            return base.Equals(o);
        }
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerHidden]
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        [DebuggerHidden, EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToString()
        {
            return base.ToString();
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never), ComVisible(false)]
    internal sealed class ContextSingleton<T> where T : new()
    {
        /// <summary>
        /// ContextValue keeps a separate value for each context, so an instance made in one context
        /// is not seen from another.
        /// </summary>
        private readonly ContextValue<T> context;
        [DebuggerHidden, EditorBrowsable(EditorBrowsableState.Never)]
        public ContextSingleton()
        {
            this.context = new ContextValue<T>();
        }

        [DebuggerHidden]
        internal T GetOrCreate()
        {
            // A null stored value means this context has no instance yet, so one is created and
            // saved for later calls.
            T val = this.context.Value;
            if (val == null)
            {
                val = Activator.CreateInstance<T>();
                this.context.Value = val;
            }
            return val;
        }
    }
}
