/*
 * Exercises the window's menus and settings. It covers the first run, which asks for preferences;
 * the Preferences dialog's cancel and OK; the Help menu's log and message boxes; the update check
 * driven by CheckForUpdates.txt; and heartbeats written to agent_status. Dialogs are answered
 * through WithDialog and MessageOf on the shared UI thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ReaderUtils;
using Xunit;

namespace ElectionParser.Tests
{
    public class WindowTests : FormTestBase
    {
        const string Product = "Consortium Reader";

        [Fact]
        public void TheFirstRunAsksForPreferencesFirstAndExitSavesTheSettings()
        {
            // With no settings file and no database name, showing the window opens Preferences as
            // a modal dialog.
            File.Delete(Globals.settingsINI);
            Globals.DatabaseName = string.Empty;
            OnUiThread(() =>
            {
                FormMain form = null;
                // Stays -1 unless the dialog handler runs.
                int heartbeatsBeforePreferences = -1;
                WithDialog(() => form = ShowMain(), prefs =>
                {
                    // Counted while Preferences is still open, so 0 shows no heartbeat was written
                    // before the database was known.
                    heartbeatsBeforePreferences = Sql("SELECT status FROM agent_status").Count;
                    Find<TextBox>(prefs, "textBoxDatabaseName").Text = "election_test";
                    Find<TextBox>(prefs, "textBoxMySQLUserid").Text = "election";
                    Find<TextBox>(prefs, "textBoxMySQLPassword").Text = "election";
                    Click(prefs, "btnOK");
                });
                Assert.Equal(0, heartbeatsBeforePreferences);
                Assert.Equal(1, Globals.electionEvents[Event]);

                Find<ComboBox>(form, "comboBoxConsortiumFeed").SelectedIndex = 2;
                Find<CheckBox>(form, "checkBoxUpdatePolls").Checked = false;
                Find<CheckBox>(form, "checkBoxDeclareElected").Checked = false;
                // Exit is what writes these choices to the settings file.
                MenuItem(form, "exitToolStripMenuItem").PerformClick();
                Assert.True(form.IsDisposed);
                string[] settings = File.ReadAllLines(Globals.settingsINI);
                Assert.Contains("DatabaseName=election_test", settings);
                Assert.Contains("consortiumIPIndex=2", settings);

                // A fresh window must read back the saved index and checkboxes.
                form = ShowMain();
                Assert.Equal(2, Find<ComboBox>(form, "comboBoxConsortiumFeed").SelectedIndex);
                Assert.False(Find<CheckBox>(form, "checkBoxUpdatePolls").Checked);
                Assert.False(Find<CheckBox>(form, "checkBoxDeclareElected").Checked);
            });
        }

        [Fact]
        public void PreferencesChooseTheEventAndTheDatabaseThatStartUses()
        {
            WriteSettings(electionEvent: string.Empty);
            OnUiThread(() =>
            {
                FormMain form = ShowMain();
                // Starting without an event only shows this message.
                Assert.Equal("Please choose an election event first", MessageOf(() => Click(form, "btnStartDatafeed")));

                // An event that the database did not list at start starts a reader that finds nothing.
                Globals.electionEvent = "Global:Unknown";
                Click(form, "btnStartDatafeed");
                Assert.Equal("Stop Reading Datafeed", Find<Button>(form, "btnStartDatafeed").Text);
                Click(form, "btnStartDatafeed");
                // Waits for the stop to finish before the event is cleared.
                WaitFor(() => Find<Button>(form, "btnStartDatafeed").Enabled);
                Globals.electionEvent = string.Empty;

                // Cancel changes nothing.
                string saved = File.ReadAllText(Globals.settingsINI);
                // The settings file is snapshotted first, so cancel can be shown to leave it byte
                // for byte unchanged.
                WithDialog(() => MenuItem(form, "preferencesToolStripMenuItem").PerformClick(), prefs =>
                {
                    Find<ComboBox>(prefs, "comboBoxElectionEvent").SelectedItem = Event;
                    Find<TextBox>(prefs, "textBoxDatabaseName").Text = "elsewhere";
                    Click(prefs, "btnCancel");
                });
                Assert.Equal(string.Empty, Globals.electionEvent);
                Assert.Equal("election_test", Globals.DatabaseName);
                Assert.Equal(saved, File.ReadAllText(Globals.settingsINI));

                // OK saves, shows the event and re-inits the database: nothing listens on port 1.
                WithDialog(() => MenuItem(form, "preferencesToolStripMenuItem").PerformClick(), prefs =>
                {
                    Find<ComboBox>(prefs, "comboBoxElectionEvent").SelectedItem = Event;
                    // Nothing listens on port 1, so a working reconnect would show up below as a
                    // connection error.
                    Find<NumericUpDown>(prefs, "numericUpDownMySQLPort").Value = 1;
                    Click(prefs, "btnOK");
                });
                Assert.Equal(Event, Find<TextBox>(form, "textBoxElectionEvent").Text);
                Assert.Contains("electionEvent=" + Event, File.ReadAllLines(Globals.settingsINI));
                Assert.Contains("MySQLPort=1", File.ReadAllLines(Globals.settingsINI));
                // Start now fails on the saved port, which shows that OK applied the new settings.
                Assert.Equal("Error connecting to database", MessageOf(() => Click(form, "btnStartDatafeed")));
            });
        }

        [Fact]
        public void TheHelpMenuShowsAndClearsTheLogAndTellsWhereToTurn()
        {
            WriteSettings();
            OnUiThread(() =>
            {
                FormMain form = ShowMain();

                MenuItem(form, "readLogToolStripMenuItem").PerformClick();
                // The log window is the only open form besides the main one.
                Form logWindow = Application.OpenForms.Cast<Form>().Single(f => f != form);
                Assert.Contains("Consortium Parser launched", logWindow.Controls.OfType<TextBox>().Single().Text);

                MenuItem(form, "clearLogToolStripMenuItem").PerformClick();
                // Clearing empties ErrorLog.txt itself.
                Assert.Equal(string.Empty, Log());

                Assert.Contains("support@vendor.example", MessageOf(() => MenuItem(form, "reportABugToolStripMenuItem").PerformClick()));
                Assert.Contains("vendor.example", MessageOf(() => MenuItem(form, "contactElrofenLakeToolStripMenuItem").PerformClick()));
                // Under the test runner the product is the calling library's; the program shows its own.
                Assert.Contains("\nVersion ", MessageOf(() => MenuItem(form, "aboutToolStripMenuItem").PerformClick()));
            });
        }

        [Fact]
        public void TheUpdateCheckFollowsTheProductList()
        {
            string productList = Path.Combine(AppDir, "CheckForUpdates.txt");
            string shipped = File.ReadAllText(productList);
            string installer = Path.Combine(AppDir, "installer.sh");
            string installed = Path.Combine(AppDir, "installed");
            // The installer only creates a marker file, so the test can see that it ran.
            File.WriteAllText(installer, "#!/bin/sh\ntouch '" + installed + "'\n");
            File.Delete(installed);
            WriteSettings();
            try
            {
                OnUiThread(() =>
                {
                    FormMain form = ShowMain();
                    ToolStripStatusLabel label = (ToolStripStatusLabel)Find<StatusStrip>(form, "statusStrip").Items["toolStripStatusLabelCheckForUpdates"];
                    // With the shipped list unchanged, the check at start reports the product as
                    // current.
                    WaitFor(() => label.Text == Product + " is up-to-date");
                    Assert.Equal("Release notes are unavailable.", MessageOf(() => MenuItem(form, "releaseNotesToolStripMenuItem").PerformClick()));

                    // A line names the product, a version and, in the fourth field, the installer
                    // to run.
                    File.WriteAllText(productList, Product + "|1.1.0||" + installer + "\n");
                    Assert.Equal("An update is available for " + Product, MessageOf(() => MenuItem(form, "checkForUpdatesToolStripMenuItem").PerformClick()));
                    // An update turns the status label into a link that runs the installer.
                    Assert.True(label.IsLink);
                    // Made executable just before the click that launches it.
                    System.Diagnostics.Process.Start("chmod", "+x " + installer).WaitForExit();
                    label.PerformClick();
                    WaitFor(() => File.Exists(installed));

                    File.WriteAllText(productList, "Another Product|1.0.0||\n");
                    // A list without this product gives this message and takes the link away.
                    Assert.Equal(Product + " is not in the Check For Updates database",
                        MessageOf(() => MenuItem(form, "checkForUpdatesToolStripMenuItem").PerformClick()));
                    Assert.False(label.IsLink);
                });
            }
            finally
            {
                // Restored even when the test fails, so later runs see the list as it was.
                File.WriteAllText(productList, shipped);
            }
        }

        [Fact]
        public void HeartbeatsSayWhenTheReaderIsStoppedAndWhenItCloses()
        {
            WriteSettings();
            OnUiThread(() =>
            {
                FormMain form = ShowMain();
                // Shortened so a beat comes within a fraction of a second.
                Timer(form, "timerHeartbeat").Interval = 200;
                WaitFor(() => (string)Sql("SELECT status FROM agent_status").Single()[0] == "Stopped reading datafeed");
                Assert.Equal(120L, Sql("SELECT TIMESTAMPDIFF(SECOND, lastBeat, nextBeat) FROM agent_status").Single()[0]);

                MenuItem(form, "exitToolStripMenuItem").PerformClick();
                // Closing records running false and clears nextBeat, so no further beat is
                // expected.
                Assert.Equal(new object[] { false, "Application Closed", DBNull.Value },
                    Sql("SELECT running, status, nextBeat FROM agent_status").Single());
            });
        }
    }
}
