/*
 * Drives the window's datafeed reader end to end against a TestFeed on loopback. Each test writes
 * settings that point at the feed's port and runs on the shared UI thread. It clicks the start
 * button and waits for the reader's [L;0;x] request, then sends report lines. It polls
 * election_test until one expected count shows that the reports were applied, then asserts on
 * whole tables. StartReading and StopReading bracket every session, so the next step begins from
 * an idle reader. Votes, Polls and Elected read columns straight from the tables on their own
 * connection.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace ElectionParser.Tests
{
    public class FeedTests : FormTestBase
    {
        /// <summary>
        /// form may be passed in already shown, so a test can change checkboxes before the session
        /// starts. Returning only after [L;0;x] arrives means the reader has logged in and asked
        /// for reports, so anything sent next lands in a live session.
        /// </summary>
        static FormMain StartReading(TestFeed feed, FormMain form = null)
        {
            form = form ?? ShowMain();
            Click(form, "btnStartDatafeed");
            WaitFor(() => feed.Received.Contains("[L;0;x]"));
            return form;
        }

        // Stop, as the user does, and wait for both workers to end.
        static void StopReading(FormMain form, TestFeed feed)
        {
            // The same button toggles, so a second click is the stop.
            Click(form, "btnStartDatafeed");
            // The goodbye shows the reader sent its last message, and the re-enabled button shows
            // the window finished stopping; waiting on the goodbye alone could leave a worker
            // running into the next step.
            WaitFor(() => feed.Received.EndsWith("[F;a]E2\r\n") && Find<Button>(form, "btnStartDatafeed").Enabled);
        }

        static int Votes(int choiceID)
        {
            // Single throws when the ID matches no row or several, so a wrong ID fails the test
            // instead of reading as zero.
            return Convert.ToInt32(Sql("SELECT votes FROM elc_choice WHERE ID = " + choiceID).Single()[0]);
        }

        static object[] Polls(int contestID)
        {
            // Returns pollsReported then pollsTotal as boxed values; for example { 40, 40 } means
            // every poll of that contest is in.
            return Sql("SELECT pollsReported, pollsTotal FROM elc_contest WHERE ID = " + contestID).Single();
        }

        static bool[] Elected()
        {
            // Ordered by ID so results compare position by position; DoesNotContain(true,
            // Elected()) then reads as "no choice is elected".
            return Sql("SELECT elected FROM elc_choice ORDER BY ID").Select(row => (bool)row[0]).ToArray();
        }

        [Fact]
        public void TheSampleReportsReachTheDatabaseAndStopEndsTheSession()
        {
            using (TestFeed feed = new TestFeed())
            {
                WriteSettings(feed.Port);
                OnUiThread(() =>
                {
                    FormMain form = StartReading(feed);
                    Button button = Find<Button>(form, "btnStartDatafeed");
                    Assert.Equal("Stop Reading Datafeed", button.Text);
                    // The login must be the first thing the reader sends, carrying the login and
                    // password from WriteSettings.
                    Assert.StartsWith("[I;reader;secret;E;x]\r\n", feed.Received);

                    feed.Send(File.ReadAllText(Path.Combine(AppDir, "sample-reports.txt")));
                    // The file holds many reports, so the test waits on one known total and then
                    // checks all of them at once.
                    WaitFor(() => Votes(11) == 4100);

                    // All fifteen choices in ID order are compared in one assertion, so a report
                    // applied to the wrong row shows here.
                    Assert.Equal(new[] { 1, 2, 0, 0, 4100, 3300, 1500, 600, 750, 300, 80, 120, 2100, 2400, 1900 },
                        Sql("SELECT votes FROM elc_choice ORDER BY ID").Select(row => Convert.ToInt32(row[0])));
                    // Riverside (101) and Hillcrest (103) are complete; the IND candidates of Lakeshore are
                    // Adams (25, 120 votes) then Grant (24, 80 votes), in last-name order.
                    Assert.Equal(new[] { 11, 32 }, Sql("SELECT ID FROM elc_choice WHERE elected = 1 ORDER BY ID").Select(row => Convert.ToInt32(row[0])));
                    Assert.Equal(new object[] { 40, 40 }, Polls(2));
                    Assert.Equal(new object[] { 8, 35 }, Polls(3));
                    // The event's sourceID must be the single row registered in sources at start.
                    Assert.Equal(Sql("SELECT id FROM sources").Single()[0], Sql("SELECT sourceID FROM elc_event WHERE id = 1").Single()[0]);

                    ToolStripItem queue = Find<StatusStrip>(form, "statusStrip").Items["toolStripStatusLabelReportQueue"];
                    // Queue length 0 means every report received so far has been handled.
                    WaitFor(() => queue.Text.StartsWith("Report Queue: 0, Last Report: "));

                    StopReading(form, feed);
                    Assert.Equal("Start Reading Datafeed", button.Text);
                    // Stopping restores the start caption and the lime colour.
                    Assert.Equal(Color.Lime, button.BackColor);
                });
            }
        }

        [Fact]
        public void ReportsAreCutOutOfTheStreamByTheirBrackets()
        {
            using (TestFeed feed = new TestFeed())
            {
                WriteSettings(feed.Port);
                OnUiThread(() =>
                {
                    FormMain form = StartReading(feed);

                    // a report split across two reads, after text with no report
                    feed.Send("greeting [R;1;0;0;101;Riverside;5;40;0;0;0;LIB;10;");
                    // Pause keeps the window pumping, so the first half is received and held on
                    // its own before the rest arrives, making the split real.
                    Pause(500);
                    // a stray ']', then a report of fewer than 13 fields
                    feed.Send("CON;20;NDP;5]\r\n]stray[R;1;0;0;102;Lakeshore;1;2]\r\n" +
                              "[R;1;0;0;103;Hillcrest;3;30;0;0;0;LIB;7;CON;1;NDP;2]\r\n");
                    // 7 comes from the last report in the second send, so the earlier reports have
                    // been handled by the time it shows.
                    WaitFor(() => Votes(31) == 7);

                    // LIB 10, CON 20 and NDP 5 come from the two joined halves, landing on choices
                    // 11 to 13.
                    Assert.Equal(new[] { 10, 20, 5 }, new[] { Votes(11), Votes(12), Votes(13) });
                    Assert.Equal(new object[] { 0, 0 }, Polls(3));
                    // The rejected report is logged without its brackets.
                    Assert.Contains("invalid report: R;1;0;0;102;Lakeshore;1;2", Log());

                    StopReading(form, feed);
                });
            }
        }

        [Fact]
        public void ATieClearsTheLeaderAndThePartyTotals()
        {
            using (TestFeed feed = new TestFeed())
            {
                WriteSettings(feed.Port);
                OnUiThread(() =>
                {
                    FormMain form = StartReading(feed);

                    // 39 of 40 polls with LIB ahead: this report puts choice 1 at 1.
                    feed.Send("[R;1;0;0;101;Riverside;39;40;0;0;0;LIB;100;CON;50;NDP;10]\r\n");
                    WaitFor(() => Votes(1) == 1);
                    // All polls in, with LIB and CON tied at 100.
                    feed.Send("[R;1;0;0;101;Riverside;40;40;0;0;0;LIB;100;CON;100;NDP;10]\r\n");
                    WaitFor(() => Votes(12) == 100);

                    // After the tie nobody leads, so the totals fall back to zero and no choice is
                    // marked elected.
                    Assert.Equal(new[] { 0, 0, 0 }, new[] { Votes(1), Votes(2), Votes(3) });
                    Assert.DoesNotContain(true, Elected());

                    StopReading(form, feed);
                });
            }
        }

        [Fact]
        public void UpdatePollsAndDeclareElectedTurnedOffLeaveThemAsTheyAre()
        {
            using (TestFeed feed = new TestFeed())
            {
                WriteSettings(feed.Port);
                OnUiThread(() =>
                {
                    FormMain form = ShowMain();
                    Find<CheckBox>(form, "checkBoxUpdatePolls").Checked = false;
                    Find<CheckBox>(form, "checkBoxDeclareElected").Checked = false;
                    // The checkboxes are cleared before the start click, so the session reads them
                    // off.
                    StartReading(feed, form);

                    feed.Send("[R;1;0;0;103;Hillcrest;30;30;0;0;0;LIB;2100;CON;2400;NDP;1900]\r\n");
                    WaitFor(() => Votes(32) == 2400);

                    // A complete report with a clear winner still leaves contest 4's polls at zero
                    // and nobody elected.
                    Assert.Equal(new object[] { 0, 0 }, Polls(4));
                    Assert.DoesNotContain(true, Elected());
                    Assert.Equal(1, Votes(2));

                    StopReading(form, feed);
                });
            }
        }

        [Fact]
        public void AMissingEventRowOrALeaderOfNoLoadedPartyLeavesTheConnectionUsable()
        {
            // Lakeshore (102) is led by a choice whose party has no choice in the totals contest.
            Sql("INSERT INTO elc_choice (ID, contestID, candidateID, datafeedID, votes) VALUES (26, 3, 26, 5, 900)");
            using (TestFeed feed = new TestFeed())
            {
                WriteSettings(feed.Port);
                OnUiThread(() =>
                {
                    // The row added before the feed opened gives contest 3 a leader at 900 votes
                    // whose party has no choice in the totals.
                    FormMain form = ShowMain();
                    // The event's row is gone after the window listed it.
                    Sql("DELETE FROM elc_event");
                    StartReading(feed, form);

                    feed.Send("[R;1;0;0;103;Hillcrest;30;30;0;0;0;LIB;2100;CON;2400;NDP;1900]\r\n");
                    // Hillcrest's votes arriving after both failures show the reader kept its
                    // database connection working.
                    WaitFor(() => Votes(32) == 2400);

                    StopReading(form, feed);
                });
            }
        }

        [Fact]
        public void TheReaderStartsAgainWhenItCouldNotConnect()
        {
            // Binding port 0 lets the system pick a free port; stopping at once leaves nothing
            // listening there on the first try.
            TcpListener unused = new TcpListener(IPAddress.Loopback, 0);
            unused.Start();
            int port = ((IPEndPoint)unused.LocalEndpoint).Port;
            unused.Stop();
            WriteSettings(port);
            OnUiThread(() =>
            {
                FormMain form = ShowMain();
                // Shortened so the retry comes within half a second.
                Timer(form, "timerStartSocket").Interval = 500;
                Click(form, "btnStartDatafeed");
                WaitFor(() => Log().Contains("Could not connect to datafeed"));

                // The feed now opens on the very port that failed, and the retried reader logs in
                // to it.
                using (TestFeed feed = new TestFeed(port))
                {
                    WaitFor(() => feed.Received.Contains("[L;0;x]"));
                    StopReading(form, feed);
                }
            });
        }
    }
}
