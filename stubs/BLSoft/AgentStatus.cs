// Stand-in for the vendor's BLSoft library (not served): the heartbeat that tells which programs are running,
// written as this program's row of the agent_status table (db/schema.sql).
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace BLSoft
{
    public class AgentStatus
    {
        readonly string m_connectionString = string.Empty;

        public string ModuleName { get; set; } = string.Empty;

        public AgentStatus()
        {
        }

        public AgentStatus(string server, int port, string database, string user, string password)
        {
            m_connectionString = new MySqlConnectionStringBuilder
            {
                Server = server,
                Port = (uint)port,
                Database = database,
                UserID = user,
                Password = password
            }.ConnectionString;
        }

        /// <summary>
        /// Records the program's state. The next beat is expected intervalMinutes from now, none when 0.
        /// Failures are logged, never thrown.
        /// </summary>
        public void HeartBeat(bool running, string status, int intervalMinutes)
        {
            try
            {
                using (MySqlConnection conn = new MySqlConnection(m_connectionString))
                {
                    conn.Open();
                    MySqlCommand cmd = new MySqlCommand(
                        "INSERT INTO agent_status (product, machine, module, running, status, lastBeat, nextBeat) " +
                        "VALUES (@product, @machine, @module, @running, @status, @lastBeat, @nextBeat) " +
                        "ON DUPLICATE KEY UPDATE running = VALUES(running), status = VALUES(status), " +
                        "lastBeat = VALUES(lastBeat), nextBeat = VALUES(nextBeat)", conn);
                    DateTime now = DateTime.Now;
                    cmd.Parameters.AddWithValue("@product", Application.ProductName);
                    cmd.Parameters.AddWithValue("@machine", Environment.MachineName);
                    cmd.Parameters.AddWithValue("@module", ModuleName);
                    cmd.Parameters.AddWithValue("@running", running);
                    cmd.Parameters.AddWithValue("@status", status);
                    cmd.Parameters.AddWithValue("@lastBeat", now);
                    cmd.Parameters.AddWithValue("@nextBeat", intervalMinutes > 0 ? (object)now.AddMinutes(intervalMinutes) : DBNull.Value);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Log(ErrorLogType.Error, "AgentStatus.HeartBeat(): " + ex.Message);
            }
        }
    }
}
