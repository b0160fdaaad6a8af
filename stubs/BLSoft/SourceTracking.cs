// Stand-in for the vendor's BLSoft library (not served): the registry of data sources, kept in the
// sources table (db/schema.sql).
using System;
using System.Data;
using MySql.Data.MySqlClient;

namespace BLSoft
{
    public class SourceTracking
    {
        public enum SourceType
        {
            Elections
        }

        readonly MySqlConnection m_conn;
        readonly string m_table;

        public SourceTracking(MySqlConnection conn, string tablePrefix)
        {
            m_conn = conn;
            m_table = tablePrefix + "sources";
        }

        /// <summary>
        /// The id of the source with this name, inserted first when missing. The connection is opened when
        /// closed and left as it was found.
        /// </summary>
        public int GetSourceId(string name, string provider, SourceType type, string url, string notes)
        {
            bool opened = m_conn.State != ConnectionState.Open;
            if (opened)
                m_conn.Open();
            try
            {
                MySqlCommand cmd = new MySqlCommand("SELECT id FROM " + m_table + " WHERE name = @name", m_conn);
                cmd.Parameters.AddWithValue("@name", name);
                object id = cmd.ExecuteScalar();
                if (id == null)
                {
                    cmd.CommandText = "INSERT INTO " + m_table + " (name, provider, type, url, notes) " +
                                      "VALUES (@name, @provider, @type, @url, @notes)";
                    cmd.Parameters.AddWithValue("@provider", provider);
                    cmd.Parameters.AddWithValue("@type", type.ToString());
                    cmd.Parameters.AddWithValue("@url", url);
                    cmd.Parameters.AddWithValue("@notes", notes);
                    cmd.ExecuteNonQuery();
                    id = cmd.LastInsertedId;
                }
                return Convert.ToInt32(id);
            }
            finally
            {
                if (opened)
                    m_conn.Close();
            }
        }
    }
}
