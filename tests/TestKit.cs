using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Test helpers: one UI thread, a copy of the sample data, dialogs answered from a timer.
/// </summary>
internal static class TestKit
{
    /// <summary>
    /// Actions queued here run in order on the single UI thread started below.
    /// </summary>
    private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();
    private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    private static readonly string Bin = Path.Combine(Path.GetTempPath(), "melbenor-test-bin");

    static TestKit()
    {
        // The system's handler on Linux is xdg-open: a recording one stands first on PATH.
        Directory.CreateDirectory(Bin);
        File.WriteAllText(Path.Combine(Bin, "xdg-open"), "#!/bin/sh\necho \"$1\" >> \"$(dirname \"$0\")/opened\"\n");
        // The script must be executable before any test opens a target, hence the wait.
        System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(Bin, "xdg-open")).WaitForExit();
        // Prepended so this script is found before any other xdg-open; ':' is the Linux PATH
        // separator.
        Environment.SetEnvironmentVariable("PATH", Bin + ":" + Environment.GetEnvironmentVariable("PATH"));
        // One background STA thread runs all UI work, since forms are used only from the thread
        // that created them; being background, it does not keep the test process alive.
        Thread thread = new Thread(delegate() { foreach (Action action in Work.GetConsumingEnumerable()) action(); });
        thread.IsBackground = true;
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
    }

    /// <summary>
    /// Runs the body on the UI thread; message boxes shown meanwhile are closed and their texts kept in Messages.
    /// </summary>
    public static void Ui(Action body)
    {
        // Exceptions from the body are kept and rethrown on the test thread with their original
        // stack trace.
        Exception error = null;
        ManualResetEvent done = new ManualResetEvent(false);
        {
            Work.Add(delegate
            {
                // Messages and pending handlers start empty for each test.
                Messages.Clear();
                Handlers.Clear();
                // A Windows Forms timer ticks on the UI thread only while messages are pumped:
                // inside a modal dialog, DoEvents or Until.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 100;
                timer.Tick += delegate { Answer(); };
                timer.Start();
                try { body(); }
                catch (Exception ex) { error = ex; }
                finally
                {
                    timer.Dispose();
                    // Copied first, because disposing a form removes it from
                    // Application.OpenForms.
                    foreach (Form form in new List<Form>(OpenForms())) form.Dispose();
                    done.Set();
                }
            });
            // Fails the test if the body has not finished within 60 seconds.
            Assert.True(done.WaitOne(60000), "the UI work did not finish");
        }
        if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
    }

    /// <summary>
    /// Targets handed to the system's handler so far.
    /// </summary>
    public static string[] Opened()
    {
        string file = Path.Combine(Bin, "opened");
        // The script writes on its own, so wait up to 5 seconds; an empty array means nothing was
        // opened. The file lives in the shared folder and is never cleared, so it also lists
        // earlier targets.
        DateTime end = DateTime.Now.AddSeconds(5);
        while (!File.Exists(file) && DateTime.Now < end) Thread.Sleep(50);
        return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
    }

    public static readonly List<string> Messages = new List<string>();

    private static readonly List<KeyValuePair<Type, Action<Form>>> Handlers = new List<KeyValuePair<Type, Action<Form>>>();

    /// <summary>
    /// Runs the handler once on the next open form of that type (e.g. to press its OK).
    /// </summary>
    public static void OnForm<T>(Action<T> handler) where T : Form
    {
        Handlers.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), delegate(Form f) { handler((T)f); }));
    }

    /// <summary>
    /// Handles at most one form per tick, in Application.OpenForms order: a message box is closed
    /// and its text kept, or the first handler registered for the form's exact type runs. A handler
    /// waits until its form is visible.
    /// </summary>
    private static void Answer()
    {
        foreach (Form form in OpenForms())
        {
            if (form.GetType().Name == "MessageBoxForm")
            {
                Messages.Add((string)Get(form, "msgbox_text"));
                form.Close();
                return;
            }
            int index = Handlers.FindIndex(h => h.Key == form.GetType());
            if (index >= 0 && form.Visible)
            {
                Action<Form> handler = Handlers[index].Value;
                // Removed before running, so it fires only once.
                Handlers.RemoveAt(index);
                // Run outside the tick: Mono does not tick a timer again while its handler runs.
                form.BeginInvoke(handler, form);
                return;
            }
        }
    }

    private static List<Form> OpenForms()
    {
        List<Form> forms = new List<Form>();
        foreach (Form form in Application.OpenForms) forms.Add(form);
        return forms;
    }

    /// <summary>
    /// Pumps messages until the condition holds.
    /// </summary>
    public static void Until(Func<bool> condition)
    {
        DateTime end = DateTime.Now.AddSeconds(20);
        while (!condition())
        {
            // Fails after 20 seconds.
            Assert.True(DateTime.Now < end, "timed out");
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    public static object Get(object target, string name)
    {
        Type type = target.GetType();
        // Walks the base types because private members of a base class are not found through the
        // derived type. At each level a field wins over a property of the same name.
        for (; type != null; type = type.BaseType)
        {
            FieldInfo field = type.GetField(name, Any);
            if (field != null) return field.GetValue(target);
            PropertyInfo property = type.GetProperty(name, Any);
            if (property != null) return property.GetValue(target, null);
        }
        throw new MissingMemberException(target.GetType().Name, name);
    }

    public static object Call(object target, string name, params object[] args)
    {
        foreach (MethodInfo method in target.GetType().GetMethods(Any))
        {
            // Picks the first method with that name and parameter count; overloads with equal
            // counts are not told apart.
            if (method.Name == name && method.GetParameters().Length == args.Length) return method.Invoke(target, args);
        }
        throw new MissingMethodException(target.GetType().Name, name);
    }

    /// <summary>
    /// Clicks a handler of the form, e.g. Click(form, "BtnOKClick").
    /// </summary>
    public static void Click(object form, string handler)
    {
        // Handlers take (sender, EventArgs); the sender is null.
        Call(form, handler, null, EventArgs.Empty);
    }

    public static void Key(Control control, Keys key)
    {
        // OnKeyDown is protected, so it is reached by reflection.
        Call(control, "OnKeyDown", new KeyEventArgs(key));
    }

    public static string Root
    {
        get
        {
            // Climbs from the output folder to the first one holding stubs/data; tests must run
            // below such a folder.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs", "data"))) dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            return dir;
        }
    }

    /// <summary>
    /// A fresh copy of the sample data; returns its ini file.
    /// </summary>
    public static string Sample()
    {
        // Each call gets its own folder, so tests never share written data.
        string target = Path.Combine(Path.GetTempPath(), "melbenor-test-" + Guid.NewGuid().ToString("N"));
        Copy(Path.Combine(Root, "stubs", "data"), target);
        return Path.Combine(target, "melbenor.ini");
    }

    private static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
        foreach (string dir in Directory.GetDirectories(from)) Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
    }

    public static void Ini(string ini, string section, string key, string value)
    {
        using (DataStore store = new DataStore(ini, true)) store.WriteString(section, key, value, true);
    }

    /// <summary>
    /// Replaces the links (memo) of the first record of the 2026 invoices.
    /// </summary>
    public static void FirstLinks(string ini, string links)
    {
        // A 1024-byte file of two 512-byte blocks: the text starts at offset 512 and is followed
        // by two 0x1A bytes. The encoded links may take at most 510 bytes, or the copy runs past
        // the array.
        byte[] file = new byte[1024];
        file[0] = 2;
        byte[] text = Encoding.GetEncoding(1250).GetBytes(links + "\x1a\x1a");
        Array.Copy(text, 0, file, 512, text.Length);
        File.WriteAllBytes(Path.Combine(Path.GetDirectoryName(ini), "firma", "2026", "FAKVYD.DBT"), file);
    }

    /// <summary>
    /// Starts the main window on the ini, accepts the options and returns the documents page.
    /// </summary>
    public static MainForm Page(string ini, out MainWindow window)
    {
        // Registered before the window starts, so the options dialog shown on start is accepted.
        OnForm<OptionsForm>(f => Click(f, "BtnOKClick"));
        window = new MainWindow(new AppInfo(ini));
        window.Show();
        object host = Get(window, "_host");
        // m_mainForm is set once the page exists; Until pumps messages meanwhile.
        Until(() => Get(host, "m_mainForm") != null);
        return (MainForm)Get(host, "m_mainForm");
    }
}
