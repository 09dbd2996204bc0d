/*
 * Starts frmMain in-process as Program does, with its own local.ini in a temp folder. It gives
 * tests ways to drive the form: reading private fields by name, clicking items, pressing keys,
 * answering modal dialogs and pumping the message queue. Standard error is redirected into Log,
 * which tests search for the lines the host calls write. Dialog answers are armed on a timer
 * before the action that opens the dialog, because a modal dialog blocks the test until it closes.
 * Every run must be disposed: Dispose restores standard error and shared process state and removes
 * the folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace QuataDex.Tests
{
    /// <summary>
    /// QuataDex started as Program starts it (command line, host stand-in, frmMain), with what the
    /// stand-ins log to standard error captured.
    /// </summary>
    internal sealed class QuataDexRun : IDisposable
    {
        /// <summary>
        /// The data folder sits three levels above the test assembly's folder. Resource1 and
        /// Reports are made absolute so that they match the paths in log lines.
        /// </summary>
        public static readonly string DataFolder = Path.Combine(Path.GetDirectoryName(typeof(QuataDexRun).Assembly.Location), "../../../data");
        public static readonly string Resource1 = Path.GetFullPath(Path.Combine(DataFolder, "Resource1"));
        public static readonly string Reports = Path.GetFullPath(Path.Combine(DataFolder, "reports"));

        public readonly StringWriter Log = new StringWriter();
        /// <summary>
        /// A new GUID per run, so runs never share an ini or files.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "quatadex-test-" + Guid.NewGuid().ToString("N"));
        public readonly frmMain Form;
        /// <summary>
        /// Kept so that Dispose can put standard error back after Log has replaced it.
        /// </summary>
        private readonly TextWriter m_Error = Console.Error;

        public string Ini
        {
            get { return Path.Combine(Folder, "local.ini"); }
        }

        public QuataDexRun(string iniText, params string[] args)
        {
            Directory.CreateDirectory(Folder);
            // Null selects the default ini with two resources: Пример pointing at Resource1 and
            // Пусто pointing at this run's empty folder.
            File.WriteAllText(Ini, iniText ?? "[InfoRes]\nПример=" + Resource1 + "\nПусто=" + Folder + "\n");
            // Redirected before Program.Init so that start-up host calls are logged too.
            Console.SetError(Log);
            var allArgs = new string[args.Length + 1];
            // The /localini argument always comes first, ahead of the test's own arguments.
            allArgs[0] = "/localini:\"" + Ini + "\"";
            args.CopyTo(allArgs, 1);
            Form = new frmMain(Program.Init(allArgs));
            Form.Show();
            Pump();
        }

        public void Dispose()
        {
            Form.Dispose();
            Console.SetError(m_Error);
            // Tests may set this variable; clearing it keeps it from reaching later runs in the
            // same process.
            Environment.SetEnvironmentVariable("LEGACYUI_PASSWORD", null);
            Directory.Delete(Folder, true);
        }

        /// <summary>Lets queued messages and timers run.</summary>
        public static void Pump(int milliseconds = 50)
        {
            // The do-while runs at least once, so even 0 ms processes queued messages. The 5 ms
            // sleeps let short timers, such as AnswerNextDialog's 20 ms one, fire within the
            // default 50 ms.
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                Thread.Sleep(5);
            } while (DateTime.Now < end);
        }

        public T Get<T>(string name)
        {
            // Reads an instance field of frmMain, public or not. A wrong name gives null from
            // GetField and the call throws; a wrong T throws on the cast.
            return (T)typeof(frmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Form);
        }

        public void Click(string item)
        {
            Get<ToolStripItem>(item).PerformClick();
            Pump();
        }

        /// <summary>A key as the user presses it: menu shortcuts first, then the form's key preview.</summary>
        public void Press(Keys keys)
        {
            // Only the key code goes into WParam; the modifiers reach ProcessCmdKey through the
            // keys argument.
            var msg = Message.Create(Form.Handle, 0x0100, (IntPtr)(int)(keys & Keys.KeyCode), IntPtr.Zero);
            object[] args = { msg, keys };
            // Follows the order a form sees a key in. Command keys go first; only if none handled
            // it does frmMain_KeyDown run. Only if that leaves e.Handled false does dialog-key
            // processing get the key.
            var handled = (bool)typeof(Form).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args);
            var e = new KeyEventArgs(keys);
            if (!handled)
                typeof(frmMain).GetMethod("frmMain_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { Form, e });
            if (!handled && !e.Handled)
                typeof(Form).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { keys });
            Pump();
        }

        [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(string name);
        [DllImport("libX11.so.6")] private static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);
        [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);
        [DllImport("libXtst.so.6")] private static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, bool press, UIntPtr delay);

        /// <summary>Keys (X keysyms) held down in order on the display and let go, as the user
        /// types them into the focused control, then handled by a message loop as Application.Run's.</summary>
        public static void PressAsUser(params int[] keysyms)
        {
            // Opens the default X display. The keys are pressed in the given order and released in
            // reverse, like a chord.
            IntPtr display = XOpenDisplay(null);
            foreach (int keysym in keysyms)
                XTestFakeKeyEvent(display, XKeysymToKeycode(display, (IntPtr)keysym), true, UIntPtr.Zero);
            foreach (int keysym in Enumerable.Reverse(keysyms))
                XTestFakeKeyEvent(display, XKeysymToKeycode(display, (IntPtr)keysym), false, UIntPtr.Zero);
            XCloseDisplay(display);
            // Runs a real message loop for 700 ms so that the queued X events reach the focused
            // control, then the timer ends it.
            var loop = new ApplicationContext();
            var timer = new System.Windows.Forms.Timer { Interval = 700 };
            timer.Tick += delegate { timer.Stop(); loop.ExitThread(); };
            timer.Start();
            Application.Run(loop);
        }

        /// <summary>Answers the next modal dialog with the result, after letting set it up; returns
        /// its text when it came, and waits no more.</summary>
        public Func<string> AnswerNextDialog(DialogResult result, Action<Form> setUp = null)
        {
            return AnswerNextDialog(result, setUp, Form);
        }

        /// <summary>
        /// Static and shared by every run, so a poll never answers a dialog that is already being
        /// answered.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<Form> s_Answered = new System.Collections.Generic.HashSet<Form>();

        public static Func<string> AnswerNextDialog(DialogResult result, Action<Form> setUp, Form main)
        {
            string text = null;
            // Ticks every 20 ms while the test's action is blocked in the dialog's modal loop.
            var timer = new System.Windows.Forms.Timer { Interval = 20 };
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    // Skips the main form, non-modal forms and dialogs already answered.
                    if (open == main || !open.Modal || s_Answered.Contains(open)) continue;
                    // A dialog shown again may be answered again.
                    s_Answered.Add(open);
                    // Closing through DialogResult hides the form, which this handler ignores. It
                    // acts only when the form becomes visible again, then removes itself.
                    EventHandler shownAgain = null;
                    shownAgain = delegate
                    {
                        if (!open.Visible) return;
                        s_Answered.Remove(open);
                        open.VisibleChanged -= shownAgain;
                    };
                    open.VisibleChanged += shownAgain;
                    // Only the first matching dialog is answered per call.
                    timer.Stop();
                    // Mono's message box draws its text itself.
                    var message = open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    // The title, the message-box text when that field exists, and the text of
                    // every nested control, joined with '|'.
                    text = open.Text + "|" + (message == null ? null : message.GetValue(open)) + "|" +
                           string.Join("|", Array.ConvertAll(AllControls(open), c => c.Text));
                    if (setUp != null) setUp(open);
                    // Setting DialogResult closes the modal dialog, which releases the blocked
                    // action.
                    open.DialogResult = result;
                    return;
                }
            };
            timer.Start();
            // Calling the result also stops the timer, so an unanswered wait ends there; it
            // returns null if no dialog came.
            return () =>
            {
                timer.Stop();
                return text;
            };
        }

        /// <summary>The command line of the QuataDex process this one started with the text, which is ended.</summary>
        public static string StartedQuataDex(string text)
        {
            // Gives the started process 500 ms to appear.
            Pump(500);
            // Looks at numeric /proc entries for a command line holding both QuataDex.exe and the
            // text. Exactly one must match, and it is killed so that it doesn't outlive the test.
            // Its NUL-separated arguments are returned joined by spaces.
            var started = Directory.GetDirectories("/proc").Select(Path.GetFileName).Where(p => p.All(char.IsDigit))
                .Select(p => Tuple.Create(p, File.Exists("/proc/" + p + "/cmdline") ? File.ReadAllText("/proc/" + p + "/cmdline") : ""))
                .Where(p => p.Item2.Contains("QuataDex.exe") && p.Item2.Contains(text)).ToList();
            Xunit.Assert.Single(started);
            System.Diagnostics.Process.GetProcessById(int.Parse(started[0].Item1)).Kill();
            return started[0].Item2.Replace('\0', ' ');
        }

        /// <summary>Types the file name into an open file dialog (Mono's) and clicks Open.</summary>
        public static void PickFile(Form dialog, string file)
        {
            foreach (var control in AllControls(dialog))
            {
                var box = control as ComboBox;
                // Only a plain ComboBox that accepts typing takes the name; derived types and
                // drop-down lists are skipped.
                if (box != null && box.GetType() == typeof(ComboBox) && box.DropDownStyle != ComboBoxStyle.DropDownList)
                    box.Text = file;
            }
            // A second pass clicks Open only after every box holds the file.
            foreach (var control in AllControls(dialog))
                if (control is Button && control.Text == "Open")
                    ((Button)control).PerformClick();
        }

        /// <summary>
        /// Depth first, with each control listed before its children.
        /// </summary>
        private static Control[] AllControls(Control parent)
        {
            var all = new System.Collections.Generic.List<Control>();
            foreach (Control c in parent.Controls)
            {
                all.Add(c);
                all.AddRange(AllControls(c));
            }
            return all.ToArray();
        }

        public CViewModules Modules
        {
            get { return Get<CViewModules>("viewModules"); }
        }

        public string Handle
        {
            // The handle as the decimal number found in log lines; Form.Handle creates the window
            // if it doesn't exist yet.
            get { return Form.Handle.ToInt32().ToString(); }
        }
    }
}
