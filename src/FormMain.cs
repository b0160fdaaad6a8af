/*
 * Reads election results from a TCP datafeed and writes them into a MySQL election database,
 * behind a small WinForms window. The start button opens the shared connection and launches two
 * background workers. One connects to the chosen feed host, logs in, and splits the incoming text
 * into bracketed reports that it pushes onto Globals.reports. The other loads lookup tables for
 * the selected event, then drains that queue, updating poll counts, candidate votes, each riding's
 * leading party and the number of ridings each party leads. Stopping cancels both workers, and
 * while reading is on, a timer restarts the socket worker whenever it returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using BLSoft;
using MySql.Data.MySqlClient;
using ReaderUtils;

namespace ElectionParser
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Minutes between heartbeats. It is passed to each HeartBeat call and, times 60,000,
        /// becomes the heartbeat timer's interval in milliseconds (2 gives 120,000 ms).
        /// </summary>
        const int HEART_BEAT_UPDATES_MINUTES = 2;

        /// <summary>
        /// True from a successful start until the button asks to stop. The heartbeat tick, the
        /// status tick and the socket worker's completion handler all read it to decide whether the
        /// feed should be live.
        /// </summary>
        bool m_running = false;
        /// <summary>
        /// Source id obtained by DBInit and written onto the event row when reading starts; stays 0
        /// if the source lookup fails.
        /// </summary>
        int m_dataSourceID = 0;
        /// <summary>
        /// Written by bgWorkerLoading on a worker thread and read by its completion handler on the
        /// UI thread, which runs only after the work has finished.
        /// </summary>
        bool m_upToDate = true;
        string m_currentVersion = string.Empty;
        /// <summary>
        /// Single connection shared by the UI thread and bgWorkerReadFeed. DBInit replaces it, so
        /// commands prepared against an older instance keep using that older one.
        /// </summary>
        MySqlConnection m_dbConn;
        /// <summary>
        /// General-purpose command whose CommandText is rewritten before each use. It must exist
        /// before DBInit runs, because DBInit sets its Connection.
        /// </summary>
        MySqlCommand m_dbCommand;
        /// <summary>
        /// Created at the start of each feed run and used only by UpdatePartyTotals, so
        /// UpdatePartyTotals must not run before bgWorkerReadFeed_DoWork has set it up.
        /// </summary>
        MySqlCommand m_dbCommandUpdatePartyLeading;
        AgentStatus m_agentStatus = new AgentStatus();
        DateTime m_nextHeartbeat = DateTime.Now;
        /// <summary>
        /// Contest of the selected event whose datafeedID is NULL. Its choices hold, per party, the
        /// number of ridings that party currently leads.
        /// </summary>
        int m_partyTotalsContestID = 0;
        /// <summary>
        /// Last per-party riding counts written, or read by GetCurrentState, keyed by party ID.
        /// UpdatePartyTotals skips the database write for any party whose count has not changed.
        /// </summary>
        Dictionary<int, int> m_prevPartyTotals = new Dictionary<int, int>();


        public FormMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads or asks for preferences, pushes them into the controls, fills
        /// Globals.electionEvents from the database, sends the first heartbeat and starts the
        /// background update check. Setting the controls here fires their change handlers, which
        /// write the same values back to Globals.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            ErrorLog.Log("Consortium Parser launched");

            aboutToolStripMenuItem.Text += " " + Application.ProductName + "...";

            // When the settings file is missing, the preferences dialog is shown modally and its
            // result is not checked, so loading goes on with whatever Globals then holds.
            if (File.Exists(Globals.settingsINI)) Globals.ReadPreferences();
            else new FormPrefs().ShowDialog();

            comboBoxConsortiumFeed.SelectedIndex = Globals.consortiumIPIndex;
            textBoxElectionEvent.Text = Globals.electionEvent;
            checkBoxUpdatePolls.Checked = Globals.updatePolls;
            checkBoxDeclareElected.Checked = Globals.declareElected;

            // The command is created before DBInit because DBInit assigns the new connection to
            // it.
            m_dbConn = new MySqlConnection();
            m_dbCommand = new MySqlCommand();
            DBInit();
            if (DBConnect())
            {
                // Rebuilt on each launch. The start button and the feed worker look up the chosen
                // event's id in it by the key built below.
                Globals.electionEvents.Clear();
                m_dbCommand.CommandText = "SELECT E.id, E.name, H.hub_name FROM elc_event E JOIN sr_users_hub H ON E.hubID=H.ID";
                using (MySqlDataReader rdrEvents = m_dbCommand.ExecuteReader())
                {
                    while (rdrEvents.Read())
                    {
                        int eventID = rdrEvents.GetInt32(0);
                        string eventName = rdrEvents.GetString(1);
                        string hubName = "Global";
                        if (!rdrEvents.IsDBNull(2))
                        {
                            hubName = rdrEvents.GetString(2);
                        }

                        // Keys are "hub:name", with "Global" when the hub name is NULL; an event
                        // "General" with no hub becomes "Global:General". Two events giving the
                        // same key make Dictionary.Add throw, which ends the Load handler at that
                        // point.
                        Globals.electionEvents.Add(hubName + ":" + eventName, eventID);
                    }
                }

                // Closed again here; the start button reopens the connection for the feed workers.
                DBDisconnect();
            }

            // Recreated with the loaded database settings, replacing the default instance from the
            // field initializer.
            m_agentStatus = new AgentStatus(Globals.MySQLServer, Globals.MySQLPort, Globals.DatabaseName, Globals.MySQLUserid,
                Globals.MySQLPassword);
            m_agentStatus.HeartBeat(true, "Application Launched", HEART_BEAT_UPDATES_MINUTES);

            // Overrides the designer's 1000 ms with 2 × 60 × 1000 = 120,000 ms.
            timerHeartbeat.Interval = HEART_BEAT_UPDATES_MINUTES*(60*1000);
            timerHeartbeat.Start();

            // The update check runs off the UI thread, and its completion handler fills the status
            // label.
            bgWorkerLoading.RunWorkerAsync();
        }

        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            ErrorLog.Log("Consortium Parser exited");
            // A final heartbeat is sent with 0 minutes, and the preferences are saved, including
            // the feed index and checkbox states changed during the session.
            m_agentStatus.HeartBeat(false, "Application Closed", 0);
            Globals.WritePreferences();
        }

        /// <summary>
        /// Runs on the UI thread once the feed worker has stopped after a stop request. It
        /// re-enables the button that the click handler disabled and closes the connection the
        /// worker used, so the connection stays open until the worker's last transaction ends.
        /// </summary>
        private void bgWorkerReadFeed_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnStartDatafeed.Enabled = true;
            btnStartDatafeed.Text = "Start Reading Datafeed";
            btnStartDatafeed.BackColor = Color.Lime;
            DBDisconnect();
            Cursor = Cursors.Default;

            ErrorLog.Log("Stopped reading datafeed");
        }

        /// <summary>
        /// Producer side. It connects to the feed host chosen by Globals.consortiumIPIndex, logs
        /// in, sends a request, then loops, cutting received text into bracketed reports and
        /// queueing those with more than 12 fields. On cancellation it sends a closing message and
        /// closes the socket; on a connect failure it returns at once and the completion handler
        /// schedules a retry.
        /// </summary>
        private void bgWorkerReadBuffer_DoWork(object sender, DoWorkEventArgs e)
        {
            string hostname = string.Empty;
            // Indexes 0–3 follow the combo box order Manual Main, Manual Backup, Merge Main, Merge
            // Backup; any other value leaves the host empty.
            switch (Globals.consortiumIPIndex)
            {
                case 0:
                    hostname = Globals.consortiumManualMainIP;
                    break;
                case 1:
                    hostname = Globals.consortiumManualBackupIP;
                    break;
                case 2:
                    hostname = Globals.consortiumMergeMainIP;
                    break;
                case 3:
                    hostname = Globals.consortiumMergeBackupIP;
                    break;
            }
            Dns.GetHostAddresses(hostname);
            Socket client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            try
            {
                client.Connect(hostname, Globals.consortiumPort);
                if (!client.Connected)
                {
                    ErrorLog.Log("Could not connect to datafeed");
                    return;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Log("Could not connect to datafeed - " + ex.Message);
                client.Close();
                return;
            }

            // Any greeting the server has already sent is read and logged. Available is checked
            // only once here, so text that arrives later is read by the next check instead.
            string buffer = string.Empty;
            if (client.Available > 0)
            {
                Byte[] recvBytes = new Byte[client.Available];
                client.Receive(recvBytes);

                buffer = Encoding.ASCII.GetString(recvBytes);
                ErrorLog.Log(buffer);
            }

            // The real password goes on the wire, but the log line below masks it.
            string msg = string.Format("[I;{0};{1};E;x]\r\n", Globals.consortiumLogin, Globals.consortiumPassword);
            ErrorLog.Log(string.Format("[I;{0};****;E;x]", Globals.consortiumLogin));
            client.Send(Encoding.ASCII.GetBytes(msg));
            // A fixed 5-second wait gives the server time to answer the login before the single
            // Available check below.
            Thread.Sleep(5000);

            if (client.Available > 0)
            {
                Byte[] recvBytes = new Byte[client.Available];
                client.Receive(recvBytes);

                buffer = Encoding.ASCII.GetString(recvBytes);
                ErrorLog.Log(buffer);
            }


            buffer = string.Empty;
            msg = "[L;0;x]\r\n";
            // A different request is sent when the event date is later than today, comparing dates
            // only.
            if (Globals.electionDate.Date > DateTime.Now.Date) msg = "[A;0;x]\r\n";
            ErrorLog.Log(msg);
            client.Send(Encoding.ASCII.GetBytes(msg));

            // Polls every 100 ms while nothing has arrived, and ends only when cancellation is
            // requested.
            while (!bgWorkerReadBuffer.CancellationPending)
            {
                string input = string.Empty;
                if (client.Available > 0)
                {
                    Byte[] recvBytes = new Byte[client.Available];
                    client.Receive(recvBytes);

                    input = Encoding.ASCII.GetString(recvBytes);
                    input = input.Trim();
                    ErrorLog.Log(ErrorLogType.Debug, string.Format("bgWorkerReadBuffer data received: {0}", input));
                }

                if (input.Length == 0)
                {
                    Thread.Sleep(100);
                    continue;
                }

                // Received text is appended, so a report split across two reads is completed by
                // the next one.
                buffer += input;
                try
                {
                    // Extracts complete reports until none is left. Trace: buffer "xx]a[1;2]b" has
                    // start 4 and end 2, so "xx]a" is dropped. The next pass cuts "1;2", which has
                    // 2 fields and is logged as invalid, leaving "b". With no '[' left, the buffer
                    // is cleared.
                    while (true)
                    {
                        int startReport = buffer.IndexOf('[');
                        int endReport = buffer.IndexOf(']');


                        // nothing found
                        if (startReport < 0)
                        {
                            buffer = string.Empty;
                            break;
                        }

                        // start found, but no end. wait for more data before prcessing
                        if (endReport < 0)
                            break;

                        // start after end?
                        if (endReport < startReport)
                        {
                            ErrorLog.Log(ErrorLogType.Debug, string.Format("bgWorkerReadBuffer stray chars: {0}", buffer.Substring(0, startReport)));
                            buffer = buffer.Remove(0, startReport);
                            continue;
                        }

                        // The brackets are stripped, so only the text between them is queued.
                        string report = buffer.Substring(startReport + 1, endReport - startReport - 1);
                        string[] content = report.Split(';');
                        // A report needs at least 13 fields. The feed worker reads indexes 4, 6
                        // and 7 and vote pairs from index 11 on.
                        if (content.Length > 12)
                        {
                            Globals.lastReportRead = DateTime.Now;
                            Globals.reports.Enqueue(report);
                        }
                        else
                        {
                            ErrorLog.Log(ErrorLogType.Debug, string.Format("bgWorkerReadBuffer invalid report: {0}", report));
                        }

                        // Trimming drops whitespace, such as the CRLF between reports, before the
                        // next search.
                        buffer = buffer.Substring(endReport + 1).Trim();
                    }
                }
                catch (Exception ex)
                {
                    ErrorLog.Log(ErrorLogType.Error, "bgWorkerReadBuffer_DoWork(): " + ex.Message);
                }
            }

            // Sent once the loop ends on cancellation, just before the socket closes.
            msg = "[F;a]E2\r\n";
            ErrorLog.Log(msg);
            client.Send(Encoding.ASCII.GetBytes(msg));

            client.Close();
        }

        /// <summary>
        /// Consumer side. It loads lookup tables for the selected event over m_dbConn, which the
        /// start button opened, then dequeues reports and applies each inside a BEGIN/COMMIT pair.
        /// The tables map party prefix to party ID and back, riding datafeed ID to contest ID, and,
        /// per contest, choice datafeed ID to choice ID.
        /// </summary>
        private void bgWorkerReadFeed_DoWork(object sender, DoWorkEventArgs e)
        {
            Dictionary<string, int> partyLookups = new Dictionary<string, int>();
            Dictionary<int, string> partyIDLookups = new Dictionary<int, string>();
            Dictionary<int, int> ridings = new Dictionary<int, int>();
            // Per contest, choice datafeedID to choice ID. Repeated datafeedIDs within a contest
            // get the negative keys −1, −2 and so on, in last-name order, so each choice still has
            // an entry.
            Dictionary<int, Dictionary<int, int>> candidates = new Dictionary<int, Dictionary<int, int>>();
            List<int> parties = new List<int>();

            // mysql queries are repeated so let the library know so the can reuse the commands
            MySqlCommand cmdVotes = new MySqlCommand("UPDATE elc_choice SET votes = @votes WHERE ID = @id", m_dbConn);
            cmdVotes.Prepare();
            cmdVotes.Parameters.AddWithValue("@votes", 0);
            cmdVotes.Parameters.AddWithValue("@id", 0);

            MySqlCommand cmdPolls = new MySqlCommand("UPDATE elc_contest SET pollsReported=@pollsReported, pollsTotal=@totalPolls WHERE ID=@id", m_dbConn);
            cmdPolls.Prepare();
            cmdPolls.Parameters.AddWithValue("@pollsReported", 0);
            cmdPolls.Parameters.AddWithValue("@totalPolls", 0);
            cmdPolls.Parameters.AddWithValue("@id", 0);

            // Kept in a field so UpdatePartyTotals can reuse it across reports.
            m_dbCommandUpdatePartyLeading = new MySqlCommand("UPDATE elc_choice SET votes = @leading WHERE datafeedID = @id AND contestID = @contestID", m_dbConn);
            m_dbCommandUpdatePartyLeading.Prepare();
            m_dbCommandUpdatePartyLeading.Parameters.AddWithValue("@leading", 0);
            m_dbCommandUpdatePartyLeading.Parameters.AddWithValue("@id", 0);
            m_dbCommandUpdatePartyLeading.Parameters.AddWithValue("@contestID", 0);

            try
            {
                // Only the first contest with a NULL datafeedID becomes the party-totals contest;
                // if there is none, m_partyTotalsContestID keeps its previous value, 0 before any
                // run. An event key missing from the dictionary makes the indexer throw, and the
                // catch logs it.
                m_dbCommand.CommandText = string.Format("SELECT ID FROM elc_contest WHERE eventID={0} AND datafeedID IS NULL", Globals.electionEvents[Globals.electionEvent]);
                MySqlDataReader rdrPartyTotals = m_dbCommand.ExecuteReader();
                if (rdrPartyTotals.HasRows)
                {
                    rdrPartyTotals.Read();
                    m_partyTotalsContestID = rdrPartyTotals.GetInt32(0);
                }
                rdrPartyTotals.Close();
            }
            catch (Exception ex)
            {
                ErrorLog.Log("bgWorkerReadFeed_DoWork(): " + ex.Message);
            }

            // get parties
            try
            {
                // Parties are those with a choice in the party-totals contest. A prefix or ID seen
                // twice makes Add throw; the catch logs it, and parties after that row are not
                // loaded.
                m_dbCommand.CommandText = string.Format("SELECT C.ID, C.nameShort FROM elc_choice A, elc_candidate B, elc_party C WHERE contestID={0} AND A.candidateID=B.id AND B.partyID=C.ID", m_partyTotalsContestID);
                using (MySqlDataReader rdrParties = m_dbCommand.ExecuteReader())
                {
                    if (rdrParties.HasRows)
                    {
                        while (rdrParties.Read())
                        {
                            int partyID = rdrParties.GetInt32(0);
                            string partyPrefix = rdrParties.GetString(1);

                            partyLookups.Add(partyPrefix, partyID);
                            partyIDLookups.Add(partyID, partyPrefix);
                            parties.Add(partyID);
                        }
                    }
                    rdrParties.Close();
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Log("bgWorkerReadFeed_DoWork(): " + ex.Message);
            }

            // get ridings
            try
            {
                // Riding datafeed IDs must be unique; a repeat throws and stops loading the
                // remaining ridings the same way.
                m_dbCommand.CommandText = string.Format("SELECT ID, datafeedID FROM elc_contest WHERE eventID={0} AND datafeedID IS NOT NULL", Globals.electionEvents[Globals.electionEvent]);
                using (MySqlDataReader rdrRidings = m_dbCommand.ExecuteReader())
                {
                    if (rdrRidings.HasRows)
                    {
                        while (rdrRidings.Read())
                        {
                            int contestID = rdrRidings.GetInt32(0);
                            int datafeedID = rdrRidings.GetInt32(1);

                            ridings.Add(datafeedID, contestID);
                        }
                    }
                    rdrRidings.Close();
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Log("bgWorkerReadFeed_DoWork(): " + ex.Message);
            }

            // get candidates
            try
            {
                // Trace for one contest whose choice datafeedIDs in last-name order are 5, 9, 5,
                // 5: they get the keys 5, 9, −1 and −2. The counter returns to 0 when the contest
                // ID changes.
                int dummyChoice = 0;
                m_dbCommand.CommandText = string.Format("SELECT C.ID, C.contestID, C.datafeedID FROM elc_choice C, elc_contest R, elc_candidate N WHERE R.eventID={0} AND C.contestID = R.ID AND C.candidateID = N.ID AND R.datafeedID IS NOT NULL ORDER BY C.contestID, N.lastName", Globals.electionEvents[Globals.electionEvent]);
                MySqlDataReader rdrCandidates = m_dbCommand.ExecuteReader();
                if (rdrCandidates.HasRows)
                {
                    int prevContestID = 0;

                    while (rdrCandidates.Read())
                    {
                        int choiceID = rdrCandidates.GetInt32(0);
                        int contestID = rdrCandidates.GetInt32(1);
                        if (contestID != prevContestID)
                        {
                            prevContestID = contestID;
                            dummyChoice = 0;
                        }
                        int datafeedID = rdrCandidates.GetInt32(2);


                        if (candidates.ContainsKey(contestID))
                        {
                            if (!candidates[contestID].ContainsKey(datafeedID))
                            {
                                candidates[contestID].Add(datafeedID, choiceID);
                            }
                            else
                            {
                                dummyChoice--;
                                candidates[contestID].Add(dummyChoice, choiceID);
                            }
                        }
                        else
                        {
                            Dictionary<int, int> choices = new Dictionary<int, int>();
                            choices.Add(datafeedID, choiceID);

                            candidates.Add(contestID, choices);
                        }
                    }
                }
                rdrCandidates.Close();
            }
            catch (Exception ex)
            {
                ErrorLog.Log("bgWorkerReadFeed_DoWork(): " + ex.Message);
            }

            // initialize current party leading for each riding
            Dictionary<int, string> initPartyLeadings = GetCurrentState(partyIDLookups, ridings, parties);

            // Waits 100 ms while the queue is empty; each pass handles one report.
            while (!bgWorkerReadFeed.CancellationPending)
            {
                if (Globals.reports.Count == 0)
                {
                    Thread.Sleep(100);
                    continue;
                }

                // Globals.reports is filled by bgWorkerReadBuffer on another thread.
                string content = Globals.reports.Dequeue();
                ErrorLog.Log(ErrorLogType.Debug, string.Format("Report Queue: {0}", Globals.reports.Count));

                string[] report = content.Split(';');
                // build a new leading list as we enumerate tha candidates
                int area = 0;
                int pollsReported = 0;
                int totalPolls = 0;
                // Field 4 is the riding's datafeed ID. A report for a riding not in this event is
                // dequeued and discarded with no database write.
                int.TryParse(report[4], out area);
                int contestID;
                if (ridings.TryGetValue(area, out contestID))
                {
                    ErrorLog.Log(ErrorLogType.Debug, string.Format("Report for riding: {0}", area));
                    ErrorLog.Log(ErrorLogType.Debug, string.Format("[{0}]", content));

                    // Fields 6 and 7 are polls reported and total polls; a field that fails to
                    // parse leaves 0.
                    int.TryParse(report[6], out pollsReported);
                    int.TryParse(report[7], out totalPolls);


                    // start transaction
                    m_dbCommand.CommandText = "BEGIN";
                    // BEGIN and COMMIT go through the same connection as the prepared commands, so
                    // each report's updates commit together.
                    m_dbCommand.ExecuteNonQuery();

                    // update poll status
                    if (Globals.updatePolls)
                    {
                        try
                        {
                            cmdPolls.Parameters["@pollsReported"].Value = pollsReported;
                            cmdPolls.Parameters["@totalPolls"].Value = totalPolls;
                            // ridings[area] is the same contest ID already held in contestID.
                            cmdPolls.Parameters["@id"].Value = ridings[area];
                            cmdPolls.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            ErrorLog.Log("bgWorkerReadFeed_DoWork(): " + ex.Message);
                        }
                    }

                    // candidate votes
                    string currPartyLeading = string.Empty;
                    // Leader rule: a strictly higher vote takes the lead, and a vote equal to the
                    // current highest clears it. Votes 100, 80, 100 end with no leader; 100, 80,
                    // 100, 120 end with the 120 party leading. Only prefixes found in partyLookups
                    // take part, and a first party at 0 votes also leaves no leader.
                    int highestVote = 0;
                    try
                    {
                        // skip the ridingID and PollsReported
                        int j = 11;
                        // .NET syntax, we need a priority of 1 for IND
                        int priority = 1;
                        // From index 11 the fields are read as pairs of party prefix, then votes.
                        // j moves once inside the body and once in the loop header, and the bound
                        // Length − 1 skips a trailing prefix with no vote field.
                        for (; j < report.Length - 1; j++)
                        {
                            string partyPrefix = report[j];
                            // priority counts IND entries in this report: 1 before any, 0 after
                            // the first, −1 after the second. The first IND uses the IND party's
                            // ID as key, the second −1 and the third −2, matching the negative
                            // keys given to repeated datafeedIDs when candidates were loaded.
                            if (partyPrefix == "IND")
                                priority--;
                            j++;
                            int contestCandidateID;
                            if (partyLookups.TryGetValue(partyPrefix, out contestCandidateID))
                            {
                                int votes = 0;
                                int.TryParse(report[j], out votes);

                                // need to keep track of leading party
                                if (votes > highestVote)
                                {
                                    currPartyLeading = partyPrefix;
                                    highestVote = votes;
                                }
                                else if (votes == highestVote)
                                {
                                    currPartyLeading = string.Empty;
                                }

                                try
                                {
                                    Dictionary<int, int> choices;
                                    if (candidates.TryGetValue(contestID, out choices))
                                    {
                                        if (partyPrefix == "IND" && priority < 0)
                                            contestCandidateID = priority;
                                        int choiceID;
                                        // A key with no choice in this contest is skipped without
                                        // a write.
                                        if (choices.TryGetValue(contestCandidateID, out choiceID))
                                        {
                                            cmdVotes.Parameters["@votes"].Value = votes;
                                            cmdVotes.Parameters["@id"].Value = choiceID;
                                            cmdVotes.ExecuteNonQuery();
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    ErrorLog.Log("bgWorkerReadFeed_DoWork(): " + ex.Message);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.Log("bgWorkerReadFeed_DoWork(): " + ex.Message);
                    }

                    // check if leading party changed
                    if (currPartyLeading.Length > 0)
                    {
                        // update if not same as from previous state
                        if (currPartyLeading != initPartyLeadings[area])
                        {
                            // update the initial party leading
                            initPartyLeadings[area] = currPartyLeading;

                            // recalculate party totals to recognize changes to leading party
                            // could probably make this fanciser with rlease lock/readlock
                            // but with smaller databases this shouldn't be a big concern
                            UpdatePartyTotals(partyLookups, initPartyLeadings, parties);
                        }
                    }
                    else if (initPartyLeadings[area].Length > 0)
                    {
                        // this is a tie, this riding no longer has a leading party
                        initPartyLeadings[area] = currPartyLeading;
                        // Recounting after a riding loses its leader lowers that party's riding
                        // count by one.
                        UpdatePartyTotals(partyLookups, initPartyLeadings, parties);
                    }

                    // see if we were asked to declare a winner if poll reporting is complete
                    try
                    {
                        // A riding is declared when polls reported equals total polls and one
                        // party leads; the update marks the choice whose datafeedID is that
                        // party's ID in this contest. Both counts at 0, as when neither field
                        // parses, also meet the equality.
                        if (Globals.declareElected && pollsReported == totalPolls && currPartyLeading.Length > 0)
                        {
                            m_dbCommand.CommandText = string.Format("UPDATE elc_choice SET elected = 1 WHERE datafeedID = {0} AND contestID = {1}", partyLookups[currPartyLeading], ridings[area]);
                            m_dbCommand.ExecuteNonQuery();
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.Log("bgWorkerReadFeed_DoWork(): " + ex.Message);
                    }

                    // commit transaction
                    m_dbCommand.CommandText = "COMMIT";
                    // Reached even when a step above logged an error, so the updates that
                    // succeeded for this report are committed.
                    m_dbCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Counts, from the current leader of every riding, how many ridings each party leads, and
        /// writes only counts that differ from m_prevPartyTotals into the party-totals contest.
        /// Leaders A, A, B plus one riding with none give A = 2, B = 1 and 0 for the rest. A failed
        /// write for one party is logged while the others still run.
        /// </summary>
        private void UpdatePartyTotals(Dictionary<string, int> partyLookups, Dictionary<int, string> partyLeadings, List<int> parties)
        {
            Dictionary<int, int> partyTotals = new Dictionary<int, int>();
            // initialize the party lookups
            foreach (int partyID in parties)
            {
                partyTotals.Add(partyID, 0);
            }

            foreach (int datafeedID in partyLeadings.Keys)
            {
                // Leaders are stored as prefixes, so each is mapped back to its party ID through
                // partyLookups.
                if (partyLeadings[datafeedID].Length > 0)
                    partyTotals[partyLookups[partyLeadings[datafeedID]]]++;
            }


            try
            {
                foreach (int partyID in partyTotals.Keys)
                {
                    try
                    {
                        int votes = partyTotals[partyID];
                        // don't duplicate queries
                        if ((m_prevPartyTotals.ContainsKey(partyID) && votes != m_prevPartyTotals[partyID])
                            || !m_prevPartyTotals.ContainsKey(partyID))
                        {
                            m_dbCommandUpdatePartyLeading.Parameters["@leading"].Value = votes;
                            m_dbCommandUpdatePartyLeading.Parameters["@id"].Value = partyID;
                            m_dbCommandUpdatePartyLeading.Parameters["@contestID"].Value = m_partyTotalsContestID;
                            m_dbCommandUpdatePartyLeading.ExecuteNonQuery();
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.Log("CalculatePartyTotals(): " + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Log("CalculatePartyTotals(): " + ex.Message);
                return;
            }

            // Becomes the baseline for the next comparison only when the loop above completes
            // without the outer catch.
            m_prevPartyTotals = partyTotals;
        }

        private Dictionary<int, string> GetCurrentState(Dictionary<int, string> partyIDLookups, Dictionary<int, int> ridings, List<int> parties)
        {
            // Given a riding takes the top two in the riding
            // if they are the same, ignore
            // else lookup the choice ID which is the party id then lookup the party from partyIDLookups
            // and update the current party leading list

            Dictionary<int, string> partyLeadings = new Dictionary<int, string>();
            // These counts only become the baseline for UpdatePartyTotals; nothing is written to
            // the database here.
            Dictionary<int, int> partyTotals = new Dictionary<int, int>();


            // initialize the party lookups
            foreach (int partyID in parties)
            {
                partyTotals.Add(partyID, 0);
            }


            // initialize the initial leading list
            foreach (int datafeedID in ridings.Keys)
            {
                // Every riding gets an entry, so the feed loop's lookups by riding datafeed ID
                // always find one.
                partyLeadings.Add(datafeedID, string.Empty);
            }

            // enumerate the ridings and update the party leadings
            try
            {
                foreach (int datafeedID in ridings.Keys)
                {
                    // contest ID is the unique ID
                    m_dbCommand.CommandText = string.Format("SELECT datafeedID, votes FROM elc_choice WHERE contestID = {0} ORDER BY votes DESC LIMIT 2", ridings[datafeedID]);
                    MySqlDataReader rdrRidingResults = m_dbCommand.ExecuteReader();
                    if (rdrRidingResults.HasRows)
                    {
                        rdrRidingResults.Read();
                        int choiceCode1 = rdrRidingResults.GetInt32(0);
                        int votes1 = rdrRidingResults.GetInt32(1);
                        // A top score of 0 means no votes yet, so the riding keeps an empty
                        // leader.
                        if (votes1 == 0)
                        {
                            rdrRidingResults.Close();
                            continue;
                        }

                        // An equal top two is a tie. With a single choice the second Read returns
                        // false, and that choice leads.
                        if (rdrRidingResults.Read() && rdrRidingResults.GetInt32(1) == votes1)
                        {
                            rdrRidingResults.Close();
                            continue;
                        }

                        // datafeedID here must be one of the loaded party IDs. If any lookup
                        // throws, the catch below ends the scan, and ridings not yet read keep an
                        // empty leader. The reader is closed first so the connection stays usable.
                        rdrRidingResults.Close();
                        partyTotals[choiceCode1]++;
                        partyLeadings[datafeedID] = partyIDLookups[choiceCode1];
                    }

                    rdrRidingResults.Close();
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Log("GetCurrentState(): " + ex.Message);
            }

            // Set even if the scan stopped early, so the baseline matches the leaders returned.
            m_prevPartyTotals = partyTotals;
            return partyLeadings;
        }

        /// <summary>
        /// Toggles reading. Stop disables the button until the feed worker's completion handler
        /// re-enables it, and cancels both workers. Start checks for a chosen event and a database
        /// connection, records the event date that the socket worker uses to pick its request,
        /// writes this data source onto the event, then starts both workers.
        /// </summary>
        private void btnStartDatafeed_Click(object sender, EventArgs e)
        {
            if (m_running)
            {
                m_running = false;
                btnStartDatafeed.Enabled = false;
                // Stopping the retry timer keeps it from restarting the socket worker after
                // cancellation.
                timerStartSocket.Stop();
                bgWorkerReadFeed.CancelAsync();
                bgWorkerReadBuffer.CancelAsync();
            }
            else
            {
                if (Globals.electionEvent.Length == 0)
                {
                    MessageBox.Show("Please choose an election event first");
                    return;
                }

                if (!DBConnect())
                {
                    MessageBox.Show("Error connecting to database");
                    return;
                }

                // An event that was not loaded at start gets id 0, which matches no row.
                int eventID;
                Globals.electionEvents.TryGetValue(Globals.electionEvent, out eventID);
                MySqlCommand cmdDate = new MySqlCommand("SELECT date FROM elc_event WHERE id = @id", m_dbConn);
                cmdDate.Parameters.AddWithValue("@id", eventID);
                MySqlDataReader rdrDate = cmdDate.ExecuteReader();
                if (rdrDate.HasRows)
                {
                    rdrDate.Read();
                    Globals.electionDate = rdrDate.GetDateTime(0);
                    rdrDate.Close();

                    // Writes onto the event row the source id that DBInit obtained.
                    m_dbCommand.CommandText = string.Format(@"UPDATE elc_event SET sourceID = {0} WHERE id={1}",
                        m_dataSourceID, Globals.electionEvents[Globals.electionEvent]);
                    m_dbCommand.ExecuteNonQuery();
                }
                else
                    rdrDate.Close();

                try
                {
                    // RunWorkerAsync throws if a worker is still busy from an earlier run, which
                    // lands in the catch below. Reports queued before the feed worker finishes
                    // loading its tables wait in Globals.reports.
                    bgWorkerReadFeed.RunWorkerAsync();
                    bgWorkerReadBuffer.RunWorkerAsync();
                }
                catch (Exception ex)
                {
                    ErrorLog.Log(ex.Message);
                    DBDisconnect();
                    bgWorkerReadFeed.CancelAsync();
                    bgWorkerReadBuffer.CancelAsync();
                    MessageBox.Show("Error starting feed. Please try again.");
                    return;
                }

                Globals.lastReportRead = DateTime.Now;
                ErrorLog.Log("Started reading the datafeed");
                btnStartDatafeed.BackColor = Color.Tomato;
                btnStartDatafeed.Text = "Stop Reading Datafeed";
                m_running = true;

                comboBoxConsortiumFeed.Enabled = true;
            }
            // The feed choice and the preferences menu can only be changed while reading is
            // stopped.
            comboBoxConsortiumFeed.Enabled = preferencesToolStripMenuItem.Enabled = !m_running;
        }

        /// <summary>
        /// Rebuilds the connection from the current Globals database settings and points
        /// m_dbCommand at it, without opening it. It then asks SourceTracking for this reader's
        /// source id; any failure is logged and leaves m_dataSourceID at 0.
        /// </summary>
        private void DBInit()
        {
            string connectionString = string.Format("data source={0};user id={1};password={2};database={3};port={4};" +
                                                    "Connect Timeout=30;" +
                                                    "Default Command Timeout=60", Globals.MySQLServer, Globals.MySQLUserid,
                Globals.MySQLPassword, Globals.DatabaseName, Globals.MySQLPort);
            m_dbConn = new MySqlConnection(connectionString);

            m_dbCommand.CommandType = CommandType.Text;
            m_dbCommand.Connection = m_dbConn;

            m_dataSourceID = 0;
            try
            {
                SourceTracking tracking = new SourceTracking(m_dbConn, "");
                m_dataSourceID = tracking.GetSourceId("Consortium Reader",
                    "Consortium", SourceTracking.SourceType.Elections, "https://vendor.example", null);
            }
            catch (Exception ex)
            {
                ErrorLog.Log(ex.Message);
            }
        }

        /// <summary>
        /// Opens the shared connection only when it is not already open, so a second call does
        /// nothing; logs and returns false on failure.
        /// </summary>
        private bool DBConnect()
        {
            try
            {
                if (m_dbConn.State != ConnectionState.Open)
                    m_dbConn.Open();
            }
            catch (Exception ex)
            {
                ErrorLog.Log("Error connecting to the server: " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Logs and returns false when Close throws.
        /// </summary>
        public bool DBDisconnect()
        {
            try
            {
                m_dbConn.Close();
            }
            catch (Exception ex)
            {
                ErrorLog.Log("Error disconnecting to the server: " + ex.Message);
                return false;
            }
            return true;
        }

        private void checkBoxUpdatePolls_CheckedChanged(object sender, EventArgs e)
        {
            // The feed worker reads this flag for each report, so a change applies from the next
            // report it handles.
            Globals.updatePolls = checkBoxUpdatePolls.Checked;
        }

        private void checkBoxDeclareElected_CheckedChanged(object sender, EventArgs e)
        {
            // The feed worker reads this flag for each report, so a change applies from the next
            // report it handles.
            Globals.declareElected = checkBoxDeclareElected.Checked;
        }

        /// <summary>
        /// A heartbeat is sent from here only while reading is stopped.
        /// </summary>
        private void timerHeartbeat_Tick(object sender, EventArgs e)
        {
            if (!m_running)
            {
                m_agentStatus.HeartBeat(false, "Stopped reading datafeed", HEART_BEAT_UPDATES_MINUTES);
            }
        }

        private void comboBoxConsortiumFeed_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Takes effect the next time the socket worker starts.
            Globals.consortiumIPIndex = comboBoxConsortiumFeed.SelectedIndex;
        }

        /// <summary>
        /// After OK, the agent status, event text and saved preferences are refreshed, and DBInit
        /// replaces the connection. The menu item is disabled while reading, so a running worker's
        /// connection is not replaced from here.
        /// </summary>
        private void menuItemPrefs_Click(object sender, EventArgs e)
        {
            FormPrefs dlgPref = new FormPrefs();
            if (dlgPref.ShowDialog() == DialogResult.OK)
            {
                m_agentStatus = new AgentStatus(Globals.MySQLServer, Globals.MySQLPort, Globals.DatabaseName, Globals.MySQLUserid,
                    Globals.MySQLPassword);
                m_agentStatus.ModuleName = "Elections";
                textBoxElectionEvent.Text = Globals.electionEvent;
                Globals.WritePreferences();
                DBInit();
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void readLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ErrorLog.ShowCurrentLog();
        }

        private void clearLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ErrorLog.ClearCurrentLog();
        }

        private void reportABugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utilities.StartProcessSupport();
        }

        private void contactElrofenLakeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utilities.StartProcessContactUs();
        }

        private void releaseNotesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A null or empty URL shows a message instead of opening anything.
            string releaseNotesURL = CheckForUpdates.GetReleaseNotesURL(Application.ProductName);
            if (releaseNotesURL != null && releaseNotesURL.Length > 0)
                System.Diagnostics.Process.Start(releaseNotesURL);
            else
                MessageBox.Show("Release notes are unavailable.");
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utilities.ShowAbout();
        }

        private void timerStatus_Tick(object sender, EventArgs e)
        {
            // Refreshed at the designer's 10,000 ms interval and left empty while stopped.
            toolStripStatusLabelReportQueue.Text = m_running ? string.Format("Report Queue: {0}, Last Report: {1} (Updated every 10 seconds)",
                Globals.reports.Count, Globals.lastReportRead.ToLongTimeString()) : string.Empty;
        }

        /// <summary>
        /// Ticks at the designer interval of 60,000 ms. If the previous socket run is still busy,
        /// the timer keeps ticking until the worker can start.
        /// </summary>
        private void timerStartSocket_Tick(object sender, EventArgs e)
        {
            if (!bgWorkerReadBuffer.IsBusy)
            {
                timerStartSocket.Stop();
                bgWorkerReadBuffer.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs when the socket worker returns, whether from cancellation or a failed connect; only
        /// while m_running is true does the timer start a retry.
        /// </summary>
        private void bgWorkerReadBuffer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // restart in a few seconds
            if (m_running)
                timerStartSocket.Start();
        }

        /// <summary>
        /// Gives the same three outcomes as the startup check, but on the UI thread, then shows the
        /// result in a message box. Only an available update turns the label into a link.
        /// </summary>
        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripStatusLabelCheckForUpdates.IsLink = false;
            if (!CheckForUpdates.IsUpToDate(Application.ProductName, Application.ProductVersion))
            {
                if (CheckForUpdates.GetCurrentVersion(Application.ProductName).Length == 0)
                {
                    toolStripStatusLabelCheckForUpdates.Text = String.Format("{0} is not in the Check For Updates database", Application.ProductName);
                }
                else
                {
                    toolStripStatusLabelCheckForUpdates.IsLink = true;
                    toolStripStatusLabelCheckForUpdates.Text = String.Format("An update is available for {0}", Application.ProductName);
                }
            }
            else
                toolStripStatusLabelCheckForUpdates.Text = String.Format("{0} is up-to-date", Application.ProductName);

            MessageBox.Show(toolStripStatusLabelCheckForUpdates.Text);
        }

        private void toolStripStatusLabelCheckForUpdates_Click(object sender, EventArgs e)
        {
            // The installer URL opens only when an update check has marked the label as a link.
            if (toolStripStatusLabelCheckForUpdates.IsLink)
                System.Diagnostics.Process.Start(CheckForUpdates.GetInstallerURL(Application.ProductName));
        }

        /// <summary>
        /// Runs off the UI thread. The version is fetched only when an update is reported, so
        /// m_currentVersion stays empty otherwise.
        /// </summary>
        private void bgWorkerLoading_DoWork(object sender, DoWorkEventArgs e)
        {
            m_upToDate = CheckForUpdates.IsUpToDate(Application.ProductName, Application.ProductVersion);
            if (!m_upToDate)
                m_currentVersion = CheckForUpdates.GetCurrentVersion(Application.ProductName);
        }

        private void bgWorkerLoading_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            toolStripStatusLabelCheckForUpdates.IsLink = false;
            if (!m_upToDate)
            {
                // An empty version means the product is not listed, so no link is offered.
                if (m_currentVersion.Length == 0)
                    toolStripStatusLabelCheckForUpdates.Text = String.Format("{0} is not in the Check For Updates database", Application.ProductName);
                else
                {
                    toolStripStatusLabelCheckForUpdates.IsLink = true;
                    toolStripStatusLabelCheckForUpdates.Text = String.Format("An update is available for {0}", Application.ProductName);
                }
            }
            else
                toolStripStatusLabelCheckForUpdates.Text = String.Format("{0} is up-to-date", Application.ProductName);
        }
    }
}
