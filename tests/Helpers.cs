/*
 * Support for the tests. Ui moves all Windows Forms work onto one STA thread and answers the modal
 * windows that the work opens; LocalHttp serves fixed HTTP answers and records each request; Temp
 * makes new directories. A test passes an action to Ui.Run, which blocks the test thread until the
 * action and a Drain have finished on the UI thread, then rethrows any failure there. The closing
 * timer ticks only while that thread processes messages, that is, while an action pumps through
 * Pump, DoEvents or a modal loop.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace telraRen.Tests
{
    /// <summary>
    /// Runs Windows Forms work on one thread, pumps its messages, and closes the modal windows that
    /// the code opens (message boxes, and forms named in AutoClose), noting what each one said.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Actions waiting for the UI thread; tests that run in parallel queue here and run one
        /// after another.
        /// </summary>
        static readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();
        /// <summary>
        /// Descriptions of the windows that the timer closed; cleared at the start of every Run.
        /// </summary>
        public static readonly List<string> Seen = new List<string>();
        /// <summary>
        /// Form names that the timer closes and records like message boxes; tests remove a name in
        /// finally because every test shares this set.
        /// </summary>
        public static readonly HashSet<string> AutoClose = new HashSet<string>();
        /// <summary>
        /// The file name that the next save dialog is answered with.
        /// </summary>
        public static string SaveAs;

        static Ui()
        {
            Thread t = new Thread(() =>
            {
                // A Windows Forms timer is used so that Tick runs on this thread, between the
                // messages of whatever modal loop or DoEvents call is active.
                System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
                closer.Tick += (s, e) =>
                {
                    // ToArray takes a copy, because closing a form changes Application.OpenForms
                    // during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (f.GetType().Name == "DialogForm" && SaveAs != null)
                        {
                            // Only the file name box, known by its .txt text, gets the path;
                            // clearing SaveAs means one answer serves one dialog.
                            foreach (ComboBox c in f.Controls.OfType<ComboBox>().Where(c => c.Text.EndsWith(".txt"))) c.Text = SaveAs;
                            SaveAs = null;
                            f.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
                        }
                        else if (f.GetType().Name == "MessageBoxForm" || AutoClose.Contains(f.Name))
                        {
                            Seen.Add(Describe(f));
                            f.Close();
                        }
                    }
                };
                closer.Start();
                // Blocks between actions; the thread is a background thread, so it does not keep
                // the test process alive.
                foreach (Action a in Queue.GetConsumingEnumerable()) a();
            });
            t.IsBackground = true;
            // Windows Forms and the clipboard need a single-threaded apartment.
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        public static void Run(Action action)
        {
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            Queue.Add(() =>
            {
                // Seen is cleared first so that Saw matches only windows from this action; Drain
                // runs inside the try, so a failure there is reported too.
                try { Seen.Clear(); action(); Drain(); }
                catch (Exception e) { error = e; }
                finally { done.Set(); }
            });
            done.Wait();
            // Rethrows on the test thread and keeps the original stack trace.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Application.Exit leaves a quit message behind that would end the next modal window at
        /// once: a short modal window takes it.
        /// </summary>
        public static void Drain()
        {
            // The timer closes the form after about 50 ms, unless a pending quit message has
            // already ended ShowDialog.
            using (Form d = new Form { ShowInTaskbar = false })
            using (System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 50 })
            {
                t.Tick += (s, e) => d.Close();
                t.Start();
                d.ShowDialog();
            }
        }

        /// <summary>
        /// Processes messages every 20 ms until the condition holds or ms milliseconds pass, then
        /// checks once more, so a change made during the last sleep still counts.
        /// </summary>
        public static bool Pump(Func<bool> until, int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                if (until()) return true;
                Thread.Sleep(20);
            }
            return until();
        }

        public static void Pump(int ms) { Pump(() => false, ms); }

        public static bool Saw(string text)
        {
            // Waits up to 3000 ms for any recorded window whose description contains the text.
            return Pump(() => Seen.Any(s => s.Contains(text)), 3000);
        }

        public static T Open<T>(string name) where T : Form
        {
            // Returns null when no undisposed form of type T has that Name.
            return Application.OpenForms.Cast<Form>().OfType<T>().FirstOrDefault(f => f.Name == name && !f.IsDisposed);
        }

        /// <summary>
        /// Joins with | the control's text, the value of a private msgbox_text field when the type
        /// has one, and then each child's description in order; a form titled T holding one label L
        /// gives T|L.
        /// </summary>
        public static string Describe(Control c)
        {
            FieldInfo box = c.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            string s = c.Text + (box != null ? "|" + box.GetValue(c) : "");
            foreach (Control k in c.Controls) s += "|" + Describe(k);
            return s;
        }

        public static T Field<T>(object o, string name)
        {
            // GetField searches the runtime type only, so a private field declared on a base class
            // is not found and the call then throws.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Stops the timers of a service left from an earlier start, and of the reminder it holds.
        /// </summary>
        public static void StopTimers(object o)
        {
            // Does nothing for null; otherwise it disables each Windows Forms timer held in a
            // private field, and recurses into a field whose type is named SoftPrev.
            if (o == null) return;
            foreach (FieldInfo fi in o.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
            {
                object v = fi.GetValue(o);
                if (v is System.Windows.Forms.Timer) ((System.Windows.Forms.Timer)v).Enabled = false;
                else if (v != null && v.GetType().Name == "SoftPrev") StopTimers(v);
            }
        }

        public static void Call(object o, string name, params object[] args)
        {
            // GetMethod throws AmbiguousMatchException when the name is overloaded.
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }
    }

    /// <summary>
    /// A small HTTP server on 127.0.0.1 that answers every request through the given handler.
    /// </summary>
    sealed class LocalHttp : IDisposable
    {
        readonly HttpListener _listener = new HttpListener();
        public readonly int Port;
        public readonly List<string> Requests = new List<string>();

        public LocalHttp(Func<HttpListenerRequest, string> answer, string contentType = "text/plain; charset=utf-8", int port = 0)
        {
            // Port 0 takes a port from FreePort; the * in the prefix accepts any host name.
            Port = port == 0 ? FreePort() : port;
            _listener.Prefixes.Add("http://*:" + Port + "/");
            _listener.Start();
            new Thread(() =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext c;
                    // GetContext throws once Dispose closes the listener, which ends this thread.
                    try { c = _listener.GetContext(); } catch { return; }
                    string body = "";
                    // Request bodies are read as Encoding.Default, so a client must send in that
                    // encoding for Requests to show the text.
                    if (c.Request.HasEntityBody) body = new StreamReader(c.Request.InputStream, Encoding.Default).ReadToEnd();
                    lock (Requests) Requests.Add(c.Request.HttpMethod + " " + c.Request.RawUrl + " " + body);
                    Encoding enc = Encoding.Default;
                    // The charset is the text after charset= in contentType; an empty or unknown
                    // name throws ArgumentException and leaves Encoding.Default in place, while
                    // the header still names the given charset.
                    try { enc = Encoding.GetEncoding(contentType.Substring(contentType.IndexOf("charset=") + 8)); } catch (ArgumentException) { }
                    byte[] data = enc.GetBytes(answer(c.Request));
                    try
                    {
                        // Write failures, such as a client that has gone away, are ignored so that
                        // the loop keeps serving.
                        c.Response.ContentType = contentType;
                        c.Response.ContentLength64 = data.Length;
                        c.Response.OutputStream.Write(data, 0, data.Length);
                        c.Response.Close();
                    }
                    catch (Exception) { }
                }
            }) { IsBackground = true }.Start();
        }

        public string Url { get { return "http://127.0.0.1:" + Port + "/"; } }

        public static int FreePort()
        {
            // Port 0 lets the system assign a loopback port, which is released at once; nothing
            // holds it afterwards.
            var l = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose() { _listener.Close(); }
    }

    static class Temp
    {
        public static string Dir()
        {
            // The GUID in N format gives 32 hex digits, so each call gets a new, empty directory.
            string d = Path.Combine(Path.GetTempPath(), "telraRen_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }
    }
}
