/*
 * Tests the controller link off the UI thread: the button starts a background worker that runs
 * ProgBkg1.ProgTmStep1 and reports its integer result.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TorneVo
{
    /// <summary>
    /// Проверка связи с контроллером (команда T)
    /// </summary>
    public partial class FormCmdTest : Form
    {
        public FormCmdTest()
        {
            InitializeComponent();
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            // Stays disabled until RunWorkerCompleted, so a second click cannot call
            // RunWorkerAsync on a busy worker, which would throw.
            btnTest.Enabled = false;
            label1.Text = "";
            backgroundWorker1.RunWorkerAsync();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = ProgBkg1.ProgTmStep1(sender, e);
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Any nonzero result from ProgTmStep1 counts as a reply; zero shows the no-link
            // message.
            if ((int)e.Result != 0)
                label1.Text = "OK";
            else
                label1.Text = "Нет связи";
            btnTest.Enabled = true;
        }
    }
}
