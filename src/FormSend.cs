/*
 * Writes the typed command through SerPort.WrPort and keeps it in application settings.
 */
using System;
using System.Windows.Forms;

namespace TorneVo
{
    /// <summary>
    /// Отправка команды в порт
    /// </summary>
    public partial class FormSend : Form
    {
        public FormSend()
        {
            InitializeComponent();
            // Refills the box with the last command that btnSend_Click saved.
            tbCmd.Text = Properties.Settings.Default.tb1;
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            SerPort.WrPort(tbCmd.Text, 1);
            Properties.Settings.Default.tb1 = tbCmd.Text;
            Properties.Settings.Default.Save();
        }
    }
}
