// Stand-in for the Microsoft.VisualBasic runtime: only the members that obdavel/ calls
// (GetObject/CreateObject, late binding by reflection, the My-namespace base classes and
// attributes); not the real Microsoft.VisualBasic.dll, which Debian's Mono cannot run.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Microsoft.VisualBasic
{
    public sealed class Interaction
    {
        // ProgID -> instance made by CreateObject; stands in for the running object table.
        private static readonly Dictionary<string, object> running =
            new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        private Interaction()
        {
        }

        // obdavel passes the ProgID as PathName and null as Class; either names it here.
        public static object GetObject(string PathName, string Class)
        {
            // Only instances that CreateObject made earlier in this process are found here, while
            // Microsoft.VisualBasic looks in the system's running object table or opens the file
            // that PathName names.
            string progId = string.IsNullOrEmpty(Class) ? PathName : Class;
            lock (running)
            {
                object instance;
                if (progId != null && running.TryGetValue(progId, out instance))
                    return instance;
            }
            throw new Exception("Cannot create ActiveX component: no running '" + progId + "'.");
        }

        // ServerName is ignored: stand-in types are always local.
        public static object CreateObject(string ProgID, string ServerName)
        {
            // ProgID is read as a .NET type name in the loaded assemblies, not as a COM
            // registration as in Microsoft.VisualBasic. The new instance is also kept for
            // GetObject.
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = string.IsNullOrEmpty(ProgID) ? null : assembly.GetType(ProgID, false);
                if (type == null || !type.IsClass || type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null)
                    continue;
                object instance = Activator.CreateInstance(type);
                lock (running)
                    running[ProgID] = instance;
                return instance;
            }
            throw new Exception("Cannot create ActiveX component '" + ProgID + "'.");
        }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public sealed class HideModuleNameAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public sealed class MyGroupCollectionAttribute : Attribute
    {
        public MyGroupCollectionAttribute(string typeToCollect, string createInstanceMethodName,
            string disposeInstanceMethodName, string defaultInstanceAlias)
        {
        }
    }
}

namespace Microsoft.VisualBasic.CompilerServices
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public sealed class StandardModuleAttribute : Attribute
    {
    }

    public sealed class NewLateBinding
    {
        private NewLateBinding()
        {
        }

        public static object LateGet(object Instance, Type Type, string MemberName, object[] Arguments,
            string[] ArgumentNames, Type[] TypeArguments, bool[] CopyBack)
        {
            return Invoke(Instance, Type, MemberName, Arguments, ArgumentNames, TypeArguments, false);
        }

        public static void LateSet(object Instance, Type Type, string MemberName, object[] Arguments,
            string[] ArgumentNames, Type[] TypeArguments)
        {
            Invoke(Instance, Type, MemberName, Arguments, ArgumentNames, TypeArguments, true);
        }

        public static object LateCall(object Instance, Type Type, string MemberName, object[] Arguments,
            string[] ArgumentNames, Type[] TypeArguments, bool[] CopyBack, bool IgnoreReturn)
        {
            // CopyBack is never filled here, so ByRef arguments are not copied back as
            // Microsoft.VisualBasic does.
            return Invoke(Instance, Type, MemberName, Arguments, ArgumentNames, TypeArguments, false);
        }

        // Get and call look at property getters and methods; set looks at property setters
        // (index arguments first, the value last). Names match case-insensitively, like VB.
        private static object Invoke(object instance, Type type, string name, object[] args,
            string[] argNames, Type[] typeArgs, bool set)
        {
            if (instance == null && type == null)
                throw new NullReferenceException("Object variable or With block variable not set.");
            // Microsoft.VisualBasic binds named arguments, but here they throw.
            if ((argNames != null && argNames.Length > 0) || (typeArgs != null && typeArgs.Length > 0))
                throw new NotSupportedException("Named arguments and type arguments are not supported.");
            args = args ?? new object[0];
            type = type ?? instance.GetType();
            BindingFlags flags = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy
                | (instance == null ? 0 : BindingFlags.Instance);

            var candidates = new List<MethodInfo>();
            foreach (PropertyInfo p in type.GetProperties(flags))
                if (string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase))
                    candidates.Add(set ? p.GetSetMethod() : p.GetGetMethod());
            if (!set)
                foreach (MethodInfo m in type.GetMethods(flags))
                    if (string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase) && !m.ContainsGenericParameters)
                        candidates.Add(m);

            MethodInfo best = null;
            object[] bestArgs = null;
            int bestScore = -1;
            foreach (MethodInfo m in candidates)
            {
                if (m == null)
                    continue;
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length != args.Length)
                    continue;
                object[] converted = new object[args.Length];
                int score = 0;
                bool ok = true;
                for (int i = 0; i < args.Length && ok; i++)
                {
                    ok = TryConvert(args[i], ps[i].ParameterType, out converted[i]);
                    if (args[i] != null && args[i].GetType() == ps[i].ParameterType)
                        score++;
                }
                if (ok && score > bestScore)
                {
                    best = m;
                    bestArgs = converted;
                    bestScore = score;
                }
            }
            if (best == null)
                throw new MissingMemberException("Public member '" + name + "' taking " + args.Length
                    + " argument(s) on type '" + type.Name + "' not found.");

            try
            {
                return best.Invoke(best.IsStatic ? null : instance, bestArgs);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        // Widening and narrowing like VB: enums to and from their numbers, numbers and strings
        // to each other through IConvertible.
        private static bool TryConvert(object value, Type to, out object result)
        {
            result = value;
            if (value == null)
                return !to.IsValueType || Nullable.GetUnderlyingType(to) != null;
            if (to.IsInstanceOfType(value))
                return true;
            Type target = to.IsEnum ? Enum.GetUnderlyingType(to) : to;
            if (!(value is IConvertible) || !(target.IsPrimitive || target == typeof(decimal) || target == typeof(string)))
                return false;
            try
            {
                result = Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
                if (to.IsEnum)
                    result = Enum.ToObject(to, result);
                return true;
            }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
            {
                return false;
            }
        }
    }
}

namespace Microsoft.VisualBasic.ApplicationServices
{
    public class ApplicationBase
    {
        public ApplicationBase()
        {
        }
    }

    public class User
    {
        public User()
        {
        }
    }
}

namespace Microsoft.VisualBasic.Devices
{
    public class Computer
    {
        public Computer()
        {
        }
    }
}

namespace Microsoft.VisualBasic.MyServices.Internal
{
    // One value per thread.
    public class ContextValue<T>
    {
        private readonly ThreadLocal<T> perThread = new ThreadLocal<T>();

        public T Value
        {
            get { return perThread.Value; }
            set { perThread.Value = value; }
        }
    }
}
