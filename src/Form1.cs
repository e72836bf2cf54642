using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace TorneVo
{
    public partial class Form1 : Form
    {
        private UsbCdc usb = new UsbCdc();
        private DataTable dtTm;

        public Form1()
        {
            InitializeComponent();
        }

        //------------ запуск программы ----------------------------------------
        private void Form1_Load(object sender, EventArgs e)
        {
            Properties.Settings set = Properties.Settings.Default;

            // Event handlers are attached before each Init call, so anything Init raises already
            // reaches the form.
            FormReg.LoadReg();
            conn.Init();
            ListTm.TmDtEvent = ShowTable;
            ListTm.Init();
            Devices.cboxDeviceInit(this);
            SerPort.PortEvent = ShowPort;
            SerPort.SendEvent = ShowSend;
            SerPort.ChangePortEvent = SelectPort;
            ProgBkg1.UpdSBar = ShowStatus;
            SerPort.Init(this);
            usb.DeviceChanged += usb_DeviceChanged;
            Text = const_app.strName + " " + const_app.strVersion;
            // Mono не вызывает SerialPort.DataReceived: прием по таймеру
            timerRec.Enabled = Type.GetType("Mono.Runtime") != null;

            // StartPosition is Manual, so these saved bounds are honored. WindowState is applied
            // last so the normal bounds are set first.
            Top = set.Top;
            Left = set.Left;
            Width = set.Width;
            Height = set.Height;
            WindowState = set.winState;
        }

        //------------ закрытие программы --------------------------------------
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            Properties.Settings set = Properties.Settings.Default;

            if (ListTm.Changed())
            {
                DialogResult r = MessageBox.Show("Ключи изменены. Сохранить?", const_app.strName, MessageBoxButtons.YesNoCancel);
                if (r == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                if (r == DialogResult.Yes)
                {
                    SaveTm(false);
                    // файл не выбран или не записан: ключи не сохранены, окно не закрываем
                    if (ListTm.Changed())
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
            // Bounds are stored only from the normal state, so maximized or minimized sizes never
            // overwrite them.
            if (WindowState == FormWindowState.Normal)
            {
                set.Top = Top;
                set.Left = Left;
                set.Width = Width;
                set.Height = Height;
            }
            // A minimized state is not stored, so the next start never opens minimized.
            if (WindowState != FormWindowState.Minimized)
            {
                set.winState = WindowState;
            }
            set.Save();
            FormReg.SaveReg();
            SerPort.CloseComPort();
            if (RecDataLog.LogFileOpened)
            {
                RecDataLog.CloseLogFile();
            }
        }

        //------------ таблица ключей ------------------------------------------
        private void ShowTable(DataTable dt)
        {
            // ListTm and the background exchange may call this off the UI thread. BeginInvoke
            // queues it without blocking the caller.
            if (InvokeRequired)
            {
                BeginInvoke(new ListTm.TmDtEventHandler(ShowTable), dt);
                return;
            }
            dtTm = dt;
            dataGridView1.DataSource = dt;
            foreach (DataGridViewColumn col in dataGridView1.Columns)
            {
                // Sorting would break the row-to-listTm index mapping used in CellValueChanged.
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            dataGridView1.Columns[0].ReadOnly = true;
            dataGridView1.Columns[1].Width = 130;
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // флажки Мастер и Экипаж сохраняются сразу
            if (dataGridView1.CurrentCell is DataGridViewCheckBoxCell)
            {
                dataGridView1.EndEdit();
            }
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            int row = e.RowIndex;

            // RowIndex is -1 for the header row.
            if (row < 0)
            {
                return;
            }
            if (e.ColumnIndex == 1)
            {
                ListTm.CheckCell(1, row, dtTm.Rows[row][1].ToString());
            }
            // Row index maps straight to the listTm index. This holds because the grid allows no
            // sorting and no user-added or user-deleted rows.
            OneTm m = ListTm.listTm[row];
            m.strKey = dtTm.Rows[row][1].ToString();
            // true.Equals yields false for DBNull or any non-bool cell value, so an empty checkbox
            // cell reads as unchecked.
            m.master = true.Equals(dtTm.Rows[row][2]);
            m.ekip = true.Equals(dtTm.Rows[row][3]);
        }

        //------------ чтение и запись ключей ----------------------------------
        private void btnRead_Click(object sender, EventArgs e)
        {
            TmProg.ProgTm(0);
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            int ind = ListTm.CheckKeyTm();

            // 255 means every row passed the check. Any other value is the index of the first bad
            // row.
            if (ind != 255)
            {
                dataGridView1.CurrentCell = dataGridView1.Rows[ind].Cells[1];
                MessageBox.Show("Ключ в строке " + (ind + 1) + " введен не полностью или с ошибкой.\r\nЗапись не выполнена.", const_app.strName);
                return;
            }
            TmProg.ProgTm(1);
        }

        public void StartProgTm()
        {
            conn.num_block = 8;             // дамп 1024 байт пакетами по 128 байт
            conn.numbyte_in_packet = 128;
            // Eight blocks of 128 bytes plus four more steps, so the bar runs 0..12.
            conn.maxProgress = conn.num_block + 4;
            // The maximum must be set before the worker reports, since a ProgressBar value above
            // Maximum throws.
            progressBar1.Maximum = conn.maxProgress;
            progressBar1.Value = 0;
            // Both buttons stay disabled until RunWorkerCompleted, which keeps RunWorkerAsync from
            // being called while the worker is busy.
            btnRead.Enabled = false;
            btnWrite.Enabled = false;
            // таблица меняется в фоне, отключаем ее от экрана до конца обмена
            dataGridView1.DataSource = null;
            backgroundWorker1.RunWorkerAsync();
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Value = e.ProgressPercentage;
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Result is read only when Error is null, because reading Result after a failed DoWork
            // rethrows the worker's exception.
            if (e.Error != null)
                sbStatus.Text = e.Error.Message;
            else
                sbStatus.Text = e.Result.ToString();
            progressBar1.Value = progressBar1.Maximum;
            // Reattaches the table detached in StartProgTm and reapplies the column settings.
            ShowTable(dtTm);
            btnRead.Enabled = true;
            btnWrite.Enabled = true;
        }

        private void ShowStatus(string s)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new ProgBkg1.updSBar(ShowStatus), s);
                return;
            }
            sbStatus.Text = s;
        }

        //------------ окно лога -----------------------------------------------
        public void AddTextBox(byte[] b, int len)
        {
            AddText(str.ByteToStr(b, len));
        }

        private void AddText(string s)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(AddText), s);
                return;
            }
            tbLog.AppendText(s);
        }

        //------------ порт ----------------------------------------------------
        private void ShowSend(string s)
        {
            if (classSet.LogView != 0 || classSet.LogViewProg != 0)
            {
                AddText(s);
            }
        }

        private void timerRec_Tick(object sender, EventArgs e)
        {
            // The timer runs only under Mono, and it polls only while the port is open.
            if (SerPort.IsOpen())
            {
                SerPort.RecComPort();
            }
        }

        private void ShowPort(string s)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new SerPort.PortEventHandler(ShowPort), s);
                return;
            }
            // Only the exact string "open" shows the port as open. Anything else shows it closed.
            if (s == "open")
                sbPort.Text = classSet.portName + " открыт";
            else
                sbPort.Text = classSet.portName + " закрыт";
        }

        private void SelectPort(string s)
        {
            // Changing the selection raises cboxPort1_SelectedIndexChanged, which passes the port
            // to SerPort.
            cboxPort1.SelectedItem = s;
        }

        private void cboxPort1_SelectedIndexChanged(object sender, EventArgs e)
        {
            SerPort.cboxPortChanged(cboxPort1.Text);
        }

        private void cboxDev_SelectedIndexChanged(object sender, EventArgs e)
        {
            classSet.IndexOfDevice = cboxDev.SelectedIndex;
        }

        protected override void WndProc(ref Message m)
        {
            // Every message goes to the USB parser before default handling, so DeviceChanged fires
            // on the UI thread.
            usb.ParseMessage(ref m);
            base.WndProc(ref m);
        }

        private void usb_DeviceChanged(object sender, EventArgs e)
        {
            SerPort.check_usb_port();
        }

        //------------ меню Файл -----------------------------------------------
        private void menuOpen_Click(object sender, EventArgs e)
        {
            // Reset before the dialog, so a cancelled dialog leaves 0 and the list untouched.
            FilesFunct.FileChoised = 0;
            FilesFunct.FileOpen(openFileDialog1);
            if (FilesFunct.FileChoised != 0)
            {
                ListTm.FromFile(FilesFunct.strNameFile);
            }
        }

        private void SaveTm(bool saveAs)
        {
            string name;

            // Commits a pending cell edit, so CellValueChanged copies it into listTm before the
            // file is written.
            dataGridView1.EndEdit();
            name = FilesFunct.FileSave(saveFileDialog1, saveAs);

            // The backup is refreshed only when a name was chosen and List2Txt returned nonzero.
            // Otherwise it stays as it was.
            if (name != "" && TmFile.List2Txt(name, ListTm.listTm) != 0)
            {
                ListTm.CopyToBackup();
            }
        }

        private void menuSave_Click(object sender, EventArgs e)
        {
            SaveTm(false);
        }

        private void menuSaveAs_Click(object sender, EventArgs e)
        {
            SaveTm(true);
        }

        private void menuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        //------------ меню Правка ---------------------------------------------
        private void menuDeleteOne_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid has no rows.
            if (dataGridView1.CurrentRow != null)
            {
                ListTm.DeleteOne(dataGridView1.CurrentRow.Index);
            }
        }

        private void menuDeleteAll_Click(object sender, EventArgs e)
        {
            ListTm.DeleteAll();
        }

        private void menuUndo_Click(object sender, EventArgs e)
        {
            ListTm.CopyFromBackup();
            ListTm.UpdTable();
        }

        //------------ меню Настройки ------------------------------------------
        private void menuSettings_Click(object sender, EventArgs e)
        {
            new FormSettings().ShowDialog();
            // Runs whatever the dialog returns, including a cancel.
            SerPort.RestartPort();
            FormReg.SaveReg();
        }

        private void menuDiagnost_Click(object sender, EventArgs e)
        {
            new FormDiagnost().ShowDialog();
            FormReg.SaveReg();
        }

        //------------ меню Помощь ---------------------------------------------
        private void menuHelpText_Click(object sender, EventArgs e)
        {
            MessageBox.Show(const_app.strHelp, "Помощь");
        }

        private void menuAbout_Click(object sender, EventArgs e)
        {
            MessageBox.Show(const_app.strAbout, "О программе");
        }
    }
}
