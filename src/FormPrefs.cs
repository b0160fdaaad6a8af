using System;
using System.Linq;
using System.Windows.Forms;

namespace ReaderUtils
{
    /// <summary>
    /// Edits the persisted settings that the main window does not own. OK copies them into Globals; the
    /// caller writes the settings file.
    /// </summary>
    public partial class FormPrefs : Form
    {
        public FormPrefs()
        {
            InitializeComponent();

            textBoxMySQLServer.Text = Globals.MySQLServer;
            numericUpDownMySQLPort.Value = Globals.MySQLPort;
            textBoxDatabaseName.Text = Globals.DatabaseName;
            textBoxMySQLUserid.Text = Globals.MySQLUserid;
            textBoxMySQLPassword.Text = Globals.MySQLPassword;

            textBoxConsortiumManualMainIP.Text = Globals.consortiumManualMainIP;
            textBoxConsortiumManualBackupIP.Text = Globals.consortiumManualBackupIP;
            textBoxConsortiumMergeMainIP.Text = Globals.consortiumMergeMainIP;
            textBoxConsortiumMergeBackupIP.Text = Globals.consortiumMergeBackupIP;
            numericUpDownConsortiumPort.Value = Globals.consortiumPort;
            textBoxConsortiumLogin.Text = Globals.consortiumLogin;
            textBoxConsortiumPassword.Text = Globals.consortiumPassword;

            comboBoxElectionEvent.Items.AddRange(Globals.electionEvents.Keys.ToArray());
            comboBoxElectionEvent.SelectedItem = Globals.electionEvent;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Globals.MySQLServer = textBoxMySQLServer.Text;
            Globals.MySQLPort = (int)numericUpDownMySQLPort.Value;
            Globals.DatabaseName = textBoxDatabaseName.Text;
            Globals.MySQLUserid = textBoxMySQLUserid.Text;
            Globals.MySQLPassword = textBoxMySQLPassword.Text;

            Globals.consortiumManualMainIP = textBoxConsortiumManualMainIP.Text;
            Globals.consortiumManualBackupIP = textBoxConsortiumManualBackupIP.Text;
            Globals.consortiumMergeMainIP = textBoxConsortiumMergeMainIP.Text;
            Globals.consortiumMergeBackupIP = textBoxConsortiumMergeBackupIP.Text;
            Globals.consortiumPort = (int)numericUpDownConsortiumPort.Value;
            Globals.consortiumLogin = textBoxConsortiumLogin.Text;
            Globals.consortiumPassword = textBoxConsortiumPassword.Text;

            // With no events loaded yet, as on the first run, the event stays as it was.
            if (comboBoxElectionEvent.SelectedItem != null)
                Globals.electionEvent = (string)comboBoxElectionEvent.SelectedItem;
        }
    }
}
