using System;
using System.Windows.Forms;

namespace TorneVo
{
    public partial class FormDiagnost : Form
    {
        classSet.structSet set1 = new classSet.structSet();
        /// <summary>
        /// DbgLog is the current mask. DbgLogCopy is the value loaded from settings and decides
        /// whether OK saves.
        /// </summary>
        public int DbgLog, DbgLogCopy;

        public FormDiagnost()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Rebuilds the 16-bit mask from scratch, one bit per checkbox. Example: cb_m1 and cb_pc
        /// checked give 1 | 0x10 = 17, shown in label1. A new checkbox needs its bit here and in
        /// DiagLoad.
        /// </summary>
        public void DiagUpdate()
        {
            DbgLog = 0;

            if (cb_m1.Checked) DbgLog |= 1;
            if (cb_m11.Checked) DbgLog |= 2;
            if (cb_m2.Checked) DbgLog |= 4;
            if (cb_m21.Checked) DbgLog |= 8;
            if (cb_pc.Checked) DbgLog |= 0x10;
            if (cb_ev.Checked) DbgLog |= 0x20;
            if (cb_boot.Checked) DbgLog |= 0x40;
            if (cb_key.Checked) DbgLog |= 0x80;
            if (cb_set.Checked) DbgLog |= 0x100;
            if (cb_bus.Checked) DbgLog |= 0x200;
            if (cb_i2c.Checked) DbgLog |= 0x400;
            if (cb_nbus.Checked) DbgLog |= 0x800;
            if (cb_tlm1.Checked) DbgLog |= 0x1000;
            if (cb_tlm11.Checked) DbgLog |= 0x2000;
            if (cb_tlm2.Checked) DbgLog |= 0x4000;
            if (cb_tlm21.Checked) DbgLog |= 0x8000;

            label1.Text = DbgLog.ToString();
        }
        /// <summary>
        /// Sets each checkbox from its bit, in the same bit order as DiagUpdate. Every change to
        /// Checked fires CheckedChanged, which rebuilds the DbgLog field from the boxes, so that
        /// field keeps only bits 0..15. The parameter hides the field here.
        /// </summary>
        public void DiagLoad(int DbgLog)
        {
            if ((DbgLog & 0x001) != 0) cb_m1.Checked = true; else cb_m1.Checked = false;
            if ((DbgLog & 0x002) != 0) cb_m11.Checked = true; else cb_m11.Checked = false;
            if ((DbgLog & 0x004) != 0) cb_m2.Checked = true; else cb_m2.Checked = false;
            if ((DbgLog & 0x008) != 0) cb_m21.Checked = true; else cb_m21.Checked = false;
            if ((DbgLog & 0x010) != 0) cb_pc.Checked = true; else cb_pc.Checked = false;
            if ((DbgLog & 0x020) != 0) cb_ev.Checked = true; else cb_ev.Checked = false;
            if ((DbgLog & 0x040) != 0) cb_boot.Checked = true; else cb_boot.Checked = false;
            if ((DbgLog & 0x080) != 0) cb_key.Checked = true; else cb_key.Checked = false;
            if ((DbgLog & 0x100) != 0) cb_set.Checked = true; else cb_set.Checked = false;
            if ((DbgLog & 0x200) != 0) cb_bus.Checked = true; else cb_bus.Checked = false;
            if ((DbgLog & 0x400) != 0) cb_i2c.Checked = true; else cb_i2c.Checked = false;
            if ((DbgLog & 0x800) != 0) cb_nbus.Checked = true; else cb_nbus.Checked = false;
            if ((DbgLog & 0x1000) != 0) cb_tlm1.Checked = true; else cb_tlm1.Checked = false;
            if ((DbgLog & 0x2000) != 0) cb_tlm11.Checked = true; else cb_tlm11.Checked = false;
            if ((DbgLog & 0x4000) != 0) cb_tlm2.Checked = true; else cb_tlm2.Checked = false;
            if ((DbgLog & 0x8000) != 0) cb_tlm21.Checked = true; else cb_tlm21.Checked = false;

            label1.Text = DbgLog.ToString();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Saves only when the mask differs from the value read at load. set1 keeps every other
            // field from SetLoad, so only dg_dbglog changes.
            if (DbgLog != DbgLogCopy)
            {
                set1.dg_dbglog = DbgLog;
                classSet.SetSave(set1);
            }
            this.Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Closes without saving.
            this.Close();
        }

        private void FormDiagnost_Load(object sender, EventArgs e)
        {
            set1 = classSet.SetLoad();
            DbgLog = set1.dg_dbglog; 
            // Taken before DiagLoad, because the checkbox events fired by DiagLoad can rewrite
            // DbgLog.
            DbgLogCopy = DbgLog;
            DiagLoad(DbgLog);
        }

        /// <summary>
        /// Every checkbox handler only recomputes the mask.
        /// </summary>
        private void cb_m1_CheckedChanged(object sender, EventArgs e)
        {
            DiagUpdate();
        }

        private void cb_m11_CheckedChanged(object sender, EventArgs e)
        {
            DiagUpdate();
        }

        private void cb_m2_CheckedChanged(object sender, EventArgs e)
        {
            DiagUpdate();
        }

        private void cb_m21_CheckedChanged(object sender, EventArgs e)
        {
            DiagUpdate();
        }

        private void cb_pc_CheckedChanged(object sender, EventArgs e)
        {
            DiagUpdate();
        }

        private void cb_ev_CheckedChanged(object sender, EventArgs e)
        {
            DiagUpdate();
        }

        private void cb_boot_CheckedChanged(object sender, EventArgs e)
        {
            DiagUpdate();
        }

        private void cb_key_CheckedChanged(object sender, EventArgs e)
        {
            DiagUpdate();
        }

        private void cb_set_CheckedChanged(object sender, EventArgs e)
        {
            DiagUpdate();
        }

        private void cb_bus_CheckedChanged(object sender, EventArgs e)
        {
            DiagUpdate();
        }

        private void cb_i2c_CheckedChanged(object sender, EventArgs e)
        {
            DiagUpdate();
        }

        private void cb_nbus_CheckedChanged(object sender, EventArgs e)
        {
            DiagUpdate();
        }

        private void cb_tlm1_CheckedChanged(object sender, EventArgs e)
        {
            DiagUpdate();
        }

        private void cb_tlm11_CheckedChanged(object sender, EventArgs e)
        {
            DiagUpdate();
        }

        private void cb_tlm2_CheckedChanged(object sender, EventArgs e)
        {
            DiagUpdate();
        }

        private void cb_tlm21_CheckedChanged(object sender, EventArgs e)
        {
            DiagUpdate();
        }
    }
}
