/*
 * Checks what showing the window does before any reading starts: the event list, the source row,
 * the launch heartbeat and the log line.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ReaderUtils;
using Xunit;

namespace ElectionParser.Tests
{
    public class StartTests : FormTestBase
    {
        [Fact]
        public void LoadingListsTheEventsRecordsTheSourceAndSendsTheLaunchHeartbeat()
        {
            // A hub with a NULL name, to check that its event is listed under Global.
            Sql("INSERT INTO sr_users_hub (ID, hub_name) VALUES (2, NULL); " +
                "INSERT INTO elc_event (id, name, hubID) VALUES (2, 'By-election', 2)");
            WriteSettings();
            OnUiThread(() =>
            {
                FormMain form = ShowMain();

                // Events map their display key to their id, in the form hub name, colon, event
                // name.
                Assert.Equal(new Dictionary<string, int> { { Event, 1 }, { "Global:By-election", 2 } }, Globals.electionEvents);
                Assert.Equal(Event, Find<TextBox>(form, "textBoxElectionEvent").Text);
                Assert.Single(Sql("SELECT id FROM sources WHERE name = 'Consortium Reader' AND type = 'Elections'"));
                // TIMESTAMPDIFF comes back as a long, hence 120L: the next beat is due two minutes
                // after the last.
                Assert.Equal(new object[] { true, "Application Launched", 120L },
                    Sql("SELECT running, status, TIMESTAMPDIFF(SECOND, lastBeat, nextBeat) FROM agent_status").Single());
                Assert.Contains("Consortium Parser launched", Log());
            });
        }
    }
}
