/*
 * Prepares every test the same way. The constructor rebuilds election_test from schema.sql and
 * sample.sql, empties ErrorLog.txt and clears Globals.reports. A static constructor starts one
 * background STA thread that runs queued work in order; OnUiThread posts a test there and blocks
 * until it ends, rethrowing its failure. WaitFor pumps that thread's messages while polling a
 * condition, so the window's timers and workers' callbacks can run during waits. The other helpers
 * find controls by name, reach private fields by reflection, and run SQL on a fresh connection per
 * call. TestFeed plays the results feed for one client.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ElectionParser;
using MySql.Data.MySqlClient;
using ReaderUtils;
using Xunit;

namespace ElectionParser.Tests
{
    /// <summary>
    /// Runs FormMain as the program does, against a fresh election_test database loaded from db/schema.sql and
    /// the sample election. The tests run on one UI thread and pump its messages while they wait.
    /// </summary>
    public abstract class FormTestBase
    {
        /// <summary>
        /// The event key as the window lists it, hub name then event name.
        /// </summary>
        protected const string Event = "Sample Hub:General Election";
        protected static readonly string AppDir = AppDomain.CurrentDomain.BaseDirectory;

        protected FormTestBase()
        {
            // No database is named because the script creates it.
            using (MySqlConnection conn = new MySqlConnection("server=localhost;user id=election;password=election"))
            {
                conn.Open();
                // CREATE OR REPLACE drops the previous test's database, and the USE makes the
                // schema and sample data land in the new one.
                new MySqlScript(conn, "CREATE OR REPLACE DATABASE election_test; USE election_test;\n" +
                    File.ReadAllText(Path.Combine(AppDir, "schema.sql")) + File.ReadAllText(Path.Combine(AppDir, "sample.sql"))).Execute();
            }
            // Emptied rather than deleted, so Log can always open it.
            File.WriteAllText(Path.Combine(AppDir, "ErrorLog.txt"), string.Empty);
            // Globals are static and outlive a test, so reports queued by one test would otherwise
            // reach the next.
            Globals.reports.Clear();
        }

        /// <summary>
        /// Port 1 is the default so a test that never starts the reader needs no feed; pass
        /// string.Empty as the event to start without one.
        /// </summary>
        protected static void WriteSettings(int feedPort = 1, string electionEvent = Event)
        {
            File.WriteAllLines(Globals.settingsINI, new[]
            {
                "MySQLServer=localhost", "MySQLPort=3306", "DatabaseName=election_test", "MySQLUserid=election",
                "MySQLPassword=election", "consortiumManualMainIP=localhost", "consortiumManualBackupIP=",
                "consortiumMergeMainIP=", "consortiumMergeBackupIP=", "consortiumPort=" + feedPort,
                "consortiumLogin=reader", "consortiumPassword=secret", "consortiumIPIndex=0",
                "electionEvent=" + electionEvent, "updatePolls=True", "declareElected=True"
            });
        }

        // One UI thread for all the tests, as Mono's WinForms posts to the first thread that used it.
        static readonly BlockingCollection<Action> s_uiWork = new BlockingCollection<Action>();

        /// <summary>
        /// Runs once per process, so every test shares the thread.
        /// </summary>
        static FormTestBase()
        {
            Thread thread = new Thread(() =>
            {
                // Set before any form exists, so work the window posts back comes to this thread.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (Action work in s_uiWork.GetConsumingEnumerable())
                    work();
            }) { IsBackground = true };
            // Must be set before Start; WinForms dialogs need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>Runs the test on the UI thread, as the program's Main does, then closes its windows.</summary>
        protected static void OnUiThread(Action test)
        {
            Exception failure = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            s_uiWork.Add(() =>
            {
                try
                {
                    test();
                }
                catch (Exception ex)
                {
                    // Caught so the windows below are still disposed and the waiting caller is
                    // released.
                    failure = ex;
                }
                // Copied with ToArray because disposing a form removes it from OpenForms while the
                // loop runs.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    form.Dispose();
                done.Set();
            });
            // Blocks the runner's thread, never the UI thread.
            done.Wait();
            // Rethrown with its original stack trace, so the failing assertion shows where it was.
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        protected static FormMain ShowMain()
        {
            FormMain form = new FormMain();
            form.Show();
            return form;
        }

        /// <summary>
        /// The condition is checked before any pumping, so one already true returns at once;
        /// otherwise it fails with "timed out" after seconds.
        /// </summary>
        protected static void WaitFor(Func<bool> condition, int seconds = 30)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < until, "timed out");
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        /// <summary>Keeps the window answering for a while.</summary>
        protected static void Pause(int milliseconds)
        {
            DateTime until = DateTime.Now.AddMilliseconds(milliseconds);
            WaitFor(() => DateTime.Now >= until);
        }

        /// <summary>A timer of the window, whose interval a test shortens so as not to wait minutes for it.</summary>
        protected static System.Windows.Forms.Timer Timer(FormMain form, string name)
        {
            // GetField returns null for a wrong name, and GetValue on it then throws.
            return (System.Windows.Forms.Timer)typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Runs action, which opens a modal dialog, and hands that dialog to handle, which must close it.</summary>
        protected static void WithDialog(Action action, Action<Form> handle)
        {
            // Started before action, because action blocks in the dialog's modal loop, and the
            // tick runs inside that loop.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            bool handled = false;
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog == null)
                    return;
                // Stopped before handle, so one dialog is handed over only once.
                timer.Stop();
                handled = true;
                handle(dialog);
            };
            timer.Start();
            action();
            timer.Dispose();
            // Fails when action returned without any modal form having appeared.
            Assert.True(handled, "no dialog was shown");
        }

        /// <summary>The text of the message box that action shows, closed.</summary>
        protected static string MessageOf(Action action)
        {
            string text = null;
            WithDialog(action, box =>
            {
                // Reads Mono's message box form through its private msgbox_text field, then closes
                // it to end the modal loop.
                text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                box.Close();
            });
            return text;
        }

        protected static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too; Single fails on a missing or repeated name.
            return (T)form.Controls.Find(name, true).Single();
        }

        protected static ToolStripItem MenuItem(Form form, string name)
        {
            return All(form.MainMenuStrip.Items).Single(item => item.Name == name);
        }

        /// <summary>
        /// Depth first, each item before its submenu's items, so MenuItem finds entries at any
        /// depth.
        /// </summary>
        static IEnumerable<ToolStripItem> All(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                yield return item;
                ToolStripMenuItem menu = item as ToolStripMenuItem;
                if (menu != null)
                    foreach (ToolStripItem child in All(menu.DropDownItems))
                        yield return child;
            }
        }

        protected static void Click(Form form, string button)
        {
            Find<Button>(form, button).PerformClick();
        }

        protected static List<object[]> Sql(string sql)
        {
            List<object[]> rows = new List<object[]>();
            // A new connection each call, sharing no state with the window's.
            using (MySqlConnection conn = new MySqlConnection("server=localhost;user id=election;password=election;database=election_test"))
            {
                conn.Open();
                // sql may hold several statements, as the inserts in StartTests do; only the rows
                // of queries are collected.
                using (MySqlDataReader reader = new MySqlCommand(sql, conn).ExecuteReader())
                {
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }

        /// <summary>
        /// Opening with FileShare.ReadWrite lets this read succeed while a writer holds the file;
        /// it returns the whole log as it stands.
        /// </summary>
        protected static string Log()
        {
            // The workers may be appending to it.
            using (StreamReader reader = new StreamReader(new FileStream(Path.Combine(AppDir, "ErrorLog.txt"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd();
        }
    }

    /// <summary>A results feed on 127.0.0.1 for one client: accepts the login, keeps what it receives, sends what the test gives.</summary>
    public sealed class TestFeed : IDisposable
    {
        readonly TcpListener m_listener;
        readonly StringBuilder m_received = new StringBuilder();
        /// <summary>
        /// Null until a client connects; Send before that fails, which StartReading avoids by
        /// waiting for [L;0;x].
        /// </summary>
        Socket m_client;

        public TestFeed(int port = 0)
        {
            m_listener = new TcpListener(IPAddress.Loopback, port);
            m_listener.Start();
            // Accepts one client only; when that connection ends the thread ends and nothing else
            // is accepted.
            new Thread(() =>
            {
                try
                {
                    m_client = m_listener.AcceptSocket();
                    byte[] data = new byte[4096];
                    int count;
                    // Receive returns 0 once the client closes its side.
                    while ((count = m_client.Receive(data)) > 0)
                    {
                        string text = Encoding.ASCII.GetString(data, 0, count);
                        lock (m_received)
                            m_received.Append(text);
                        // Any login is answered OK, whatever its fields.
                        if (text.StartsWith("[I;"))
                            Send("[I;OK]\r\n");
                    }
                }
                catch (Exception)
                {
                    // closed by Dispose
                }
            }) { IsBackground = true }.Start();
        }

        public int Port
        {
            // With port 0 the real port is known only after Start, so it is read from the bound
            // endpoint.
            get { return ((IPEndPoint)m_listener.LocalEndpoint).Port; }
        }

        public string Received
        {
            // Locked because the accept thread appends concurrently.
            get { lock (m_received) return m_received.ToString(); }
        }

        public void Send(string text)
        {
            m_client.Send(Encoding.ASCII.GetBytes(text));
        }

        public void Dispose()
        {
            // Closing the socket makes the blocked Receive throw, which the thread's catch
            // swallows.
            if (m_client != null)
                m_client.Close();
            m_listener.Stop();
        }
    }
}
