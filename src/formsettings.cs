/*
 * Settings dialog that edits a copy of the program settings and saves it. Load reads the settings
 * with classSet.SetLoad into set1 and shows each nonzero flag as a checked box. Each control
 * handler writes 1 or 0 (or the baud rate) back into set1 and sets setChanged. Save calls
 * classSet.SetSave only if something changed or the path text differs from set1.pathlog. Which
 * controls are visible depends on const_app.typeSoft. The Send and Test buttons open serial port 0
 * and, if it opened, replace this form with another one.
 */
#region Using directives

using System;
using System.Management;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace TorneVo
{
    public class FormSettings : Form
    {
        /// <summary>
        /// Load sets controls from code, and that fires the change handlers, so Load clears this
        /// flag again at its end; after that it means the user changed something.
        /// </summary>
        private bool setChanged;
        /// <summary>
        /// The working copy; Load replaces it with the stored settings, and the handlers change
        /// only this copy until Save.
        /// </summary>
        private classSet.structSet set1 = new classSet.structSet();
        private IContainer components;
        private CheckBox cboxTime;
        private Button btnSave;
        private Button btnCancel;
        private CheckBox cboxTimeToFile;
        private CheckBox cboxLogToFile;
        private CheckBox cboxLog;
        private ToolTip toolTip1;
        private ComboBox comboBox1;
        private Label label1;
        private CheckBox cb_im;
        private FolderBrowserDialog folderBrowserDialog1;
        private Button btnFolder;
        private TextBox tb1;
        private Label label2;
        private CheckBox cboxLogPorts;
        private CheckBox cboxBin;
        private Button bnSend;
        private CheckBox cboxLF;
        private CheckBox cboxLogView;
        private Button btnTest;

        public FormSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Nothing is written, so any edits in set1 are lost.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // путь, введенный в поле вручную
            if (tb1.Text != set1.pathlog)
            {
                set1.pathlog = tb1.Text;
                setChanged = true;
            }
            if (setChanged)
            {
                // Every save marks a restart.
                set1.restart = 1;

                classSet.SetSave(set1);
            }

            Close();
        }

        private void FormSettings_Load(object sender, EventArgs e)
        {
            setChanged = false;


            bool cbf = false;
            // Search for the item whose text equals the stored baud; for example 57600 matches
            // index 2.
            int count = comboBox1.Items.Count;
            set1 = classSet.SetLoad();
            int i;
            for (i = 0; i < count; i++)
            {
                if (comboBox1.Items[i].ToString() == set1.baud.ToString())
                {
                    cbf = true;
                    break;
                }
            }

            // If no item matches, index 1 ("9600") is used. Changing SelectedIndex runs
            // comboBox1_SelectedIndexChanged, which writes that item's value into set1.baud, but
            // setChanged is cleared afterward, so this substitution alone is not saved.
            if (cbf) comboBox1.SelectedIndex = i;
            else comboBox1.SelectedIndex = 1;

            // Each setting is an int flag; any nonzero value checks its box, and a change of
            // Checked runs the box's handler.
            if (set1.unprint != 0)
            {
                cboxLog.Checked = true;
            }
            else
            {
                cboxLog.Checked = false;
            }

            if (set1.logToFile != 0)
            {
                cboxLogToFile.Checked = true;
            }
            else
            {
                cboxLogToFile.Checked = false;
            }

            if (set1.timeView != 0)
            {
                cboxTime.Checked = true;
            }
            else
            {
                cboxTime.Checked = false;
            }

            if(set1.timeToFile != 0)
            {
                cboxTimeToFile.Checked = true;
            }
            else
            {
                cboxTimeToFile.Checked = false;                
            }

            if (set1.log_ports != 0)
            {
                cboxLogPorts.Checked = true;
            }
            else
            {
                cboxLogPorts.Checked = false;
            }

            if (set1.binfile != 0)
            {
                cboxBin.Checked = true;
            }
            else
            {
                cboxBin.Checked = false;
            }

            if (set1.crLf != 0)
            {
                cboxLF.Checked = true;
            }
            else
            {
                cboxLF.Checked = false;
            }

            if (set1.logViewProg != 0)
            {
                cboxLogView.Checked = true;
            }
            else
            {
                cboxLogView.Checked = false;
            }
            
            // Save compares this text with set1.pathlog to detect a path typed by hand.
            tb1.Text = set1.pathlog;

            // Shows the extra controls for this build type; btnTest is not among them and stays
            // hidden.
            if (const_app.typeSoft == const_app.Tsoft.PROGHEX)
            {
                cboxBin.Visible = true;
                cboxLogPorts.Visible = true;
                cboxLF.Visible = true;
                bnSend.Visible = true;
            }

            // Hides the port and log controls and uses the path field as the folder for photos.
            if (const_app.typeSoft == const_app.Tsoft.CYDAZO)
            {
                comboBox1.Visible = false;
                cboxLog.Visible = false;
                cboxLogToFile.Visible = false;
                cboxTime.Visible = false;
                cboxTimeToFile.Visible = false;
                label1.Visible = false;
                label2.Text = "Папка для фото:";
            }
            // заполнение полей при загрузке - не изменение настроек
            setChanged = false;
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            setChanged = true;
            // Items are all numeric strings, so Convert.ToInt32 gets the rate, for example
            // "115200" gives 115200.
            string st = comboBox1.Items[comboBox1.SelectedIndex].ToString();
            set1.baud = Convert.ToInt32(st);
        }

        /// <summary>
        /// Maps the box to 1 or 0; the other checkbox handlers follow the same pattern.
        /// </summary>
        private void cboxLog_CheckedChanged(object sender, EventArgs e)
        {
            if (cboxLog.Checked)
            {
                set1.unprint = 1;
            }
            else
            {
                set1.unprint = 0;
            }

            setChanged = true;
        }

        private void cboxLogToFile_CheckedChanged(object sender, EventArgs e)
        {
            if (cboxLogToFile.Checked)
            {
                set1.logToFile = 1;
            }
            else
            {
                set1.logToFile = 0;
            }

            setChanged = true;
        }

        private void cboxTime_CheckedChanged(object sender, EventArgs e)
        {
            if (cboxTime.Checked)
            {
                set1.timeView = 1;
            }
            else
            {
                set1.timeView = 0;
            }

            setChanged = true;
        }

        private void cboxTimeToFile_CheckedChanged(object sender, EventArgs e)
        {
            if (cboxTimeToFile.Checked)
            {
                set1.timeToFile = 1;
            }
            else
            {
                set1.timeToFile = 0;
            }

            setChanged = true;
        }

        private void btnFolder_Click(object sender, EventArgs e)
        {
            // The dialog starts at the current path.
            folderBrowserDialog1.SelectedPath = set1.pathlog;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                set1.pathlog = folderBrowserDialog1.SelectedPath;
                // Updating both set1 and the text box keeps Save's comparison from seeing a
                // difference, while setChanged still causes a save.
                tb1.Text = set1.pathlog;
                // Clears RecDataLog.LogFileDenied, so the newly chosen folder is not treated as
                // denied.
                RecDataLog.LogFileDenied = false;
                setChanged = true;

            }

        }

        private void cboxBin_CheckedChanged(object sender, EventArgs e)
        {
            if (cboxBin.Checked)
            {
                set1.binfile = 1;
            }
            else
            {
                set1.binfile = 0;
            }

            setChanged = true;
        }

        private void cboxLogPorts_CheckedChanged(object sender, EventArgs e)
        {
            if (cboxLogPorts.Checked)
            {
                set1.log_ports = 1;
            }
            else
            {
                set1.log_ports = 0;
            }

            setChanged = true;

        }

        private void bnSend_Click(object sender, EventArgs e)
        {
            // If the port does not open, this form stays open and nothing else happens.
            SerPort.OpenPort(0);
            if (SerPort.IsOpen() == true)
            {
                FormSend send = new FormSend();
                send.Show();
                // Closing here drops any unsaved edits.
                Close();
            }
        }

        private void cboxLF_CheckedChanged(object sender, EventArgs e)
        {
            if (cboxLF.Checked)
            {
                set1.crLf = 1;
            }
            else
            {
                set1.crLf = 0;
            }

            setChanged = true;
        }

        private void cboxLogView_CheckedChanged(object sender, EventArgs e)
        {
            if (cboxLogView.Checked)
            {
                set1.logViewProg = 1;
            }
            else
            {
                set1.logViewProg = 0;
            }

            setChanged = true;
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            // Works like bnSend_Click, but opens FormCmdTest.
            SerPort.OpenPort(0);
            if (SerPort.IsOpen() == true)
            {
                FormCmdTest test = new FormCmdTest();
                test.Show();
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Most checkboxes, the baud box and its label start hidden, and Load reveals some by build
        /// type. btnCancel is also the form's CancelButton, so Escape clicks it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSettings));
            this.cboxTime = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cboxTimeToFile = new System.Windows.Forms.CheckBox();
            this.cboxLogToFile = new System.Windows.Forms.CheckBox();
            this.cboxLog = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cboxLogPorts = new System.Windows.Forms.CheckBox();
            this.cboxBin = new System.Windows.Forms.CheckBox();
            this.cboxLF = new System.Windows.Forms.CheckBox();
            this.cboxLogView = new System.Windows.Forms.CheckBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cb_im = new System.Windows.Forms.CheckBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.btnFolder = new System.Windows.Forms.Button();
            this.tb1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.bnSend = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cboxTime
            // 
            this.cboxTime.AutoSize = true;
            this.cboxTime.Location = new System.Drawing.Point(37, 95);
            this.cboxTime.Name = "cboxTime";
            this.cboxTime.Size = new System.Drawing.Size(156, 17);
            this.cboxTime.TabIndex = 0;
            this.cboxTime.Text = "Добавить метку времени";
            this.toolTip1.SetToolTip(this.cboxTime, "Добавить время в лог (добавляется при переводе строки)");
            this.cboxTime.UseVisualStyleBackColor = true;
            this.cboxTime.Visible = false;
            this.cboxTime.CheckedChanged += new System.EventHandler(this.cboxTime_CheckedChanged);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(309, 243);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Сохранить";
            this.toolTip1.SetToolTip(this.btnSave, "Сохранить настройки");
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(433, 243);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Отмена";
            this.toolTip1.SetToolTip(this.btnCancel, "Отмена");
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cboxTimeToFile
            // 
            this.cboxTimeToFile.AutoSize = true;
            this.cboxTimeToFile.Location = new System.Drawing.Point(37, 118);
            this.cboxTimeToFile.Name = "cboxTimeToFile";
            this.cboxTimeToFile.Size = new System.Drawing.Size(194, 17);
            this.cboxTimeToFile.TabIndex = 3;
            this.cboxTimeToFile.Text = "Добавить метку времени в файл";
            this.toolTip1.SetToolTip(this.cboxTimeToFile, "Добавить время в файл (добавляется при переводе строки)");
            this.cboxTimeToFile.UseVisualStyleBackColor = true;
            this.cboxTimeToFile.Visible = false;
            this.cboxTimeToFile.CheckedChanged += new System.EventHandler(this.cboxTimeToFile_CheckedChanged);
            // 
            // cboxLogToFile
            // 
            this.cboxLogToFile.AutoSize = true;
            this.cboxLogToFile.Location = new System.Drawing.Point(37, 72);
            this.cboxLogToFile.Name = "cboxLogToFile";
            this.cboxLogToFile.Size = new System.Drawing.Size(137, 17);
            this.cboxLogToFile.TabIndex = 4;
            this.cboxLogToFile.Text = "Сохранить лог в файл";
            this.toolTip1.SetToolTip(this.cboxLogToFile, "Сохранять лог в файл");
            this.cboxLogToFile.UseVisualStyleBackColor = true;
            this.cboxLogToFile.Visible = false;
            this.cboxLogToFile.CheckedChanged += new System.EventHandler(this.cboxLogToFile_CheckedChanged);
            // 
            // cboxLog
            // 
            this.cboxLog.AutoSize = true;
            this.cboxLog.Location = new System.Drawing.Point(37, 141);
            this.cboxLog.Name = "cboxLog";
            this.cboxLog.Size = new System.Drawing.Size(158, 17);
            this.cboxLog.TabIndex = 5;
            this.cboxLog.Text = "Отображать все символы";
            this.toolTip1.SetToolTip(this.cboxLog, "Отображение непечатных символов");
            this.cboxLog.UseVisualStyleBackColor = true;
            this.cboxLog.Visible = false;
            this.cboxLog.CheckedChanged += new System.EventHandler(this.cboxLog_CheckedChanged);
            // 
            // cboxLogPorts
            // 
            this.cboxLogPorts.AutoSize = true;
            this.cboxLogPorts.Location = new System.Drawing.Point(286, 141);
            this.cboxLogPorts.Name = "cboxLogPorts";
            this.cboxLogPorts.Size = new System.Drawing.Size(109, 17);
            this.cboxLogPorts.TabIndex = 12;
            this.cboxLogPorts.Text = "Запись о портах";
            this.toolTip1.SetToolTip(this.cboxLogPorts, "Сохранять лог в файл");
            this.cboxLogPorts.UseVisualStyleBackColor = true;
            this.cboxLogPorts.Visible = false;
            this.cboxLogPorts.CheckedChanged += new System.EventHandler(this.cboxLogPorts_CheckedChanged);
            // 
            // cboxBin
            // 
            this.cboxBin.AutoSize = true;
            this.cboxBin.Location = new System.Drawing.Point(286, 95);
            this.cboxBin.Name = "cboxBin";
            this.cboxBin.Size = new System.Drawing.Size(57, 17);
            this.cboxBin.TabIndex = 13;
            this.cboxBin.Text = "Bin file";
            this.toolTip1.SetToolTip(this.cboxBin, "Сохранять лог в файл");
            this.cboxBin.UseVisualStyleBackColor = true;
            this.cboxBin.Visible = false;
            this.cboxBin.CheckedChanged += new System.EventHandler(this.cboxBin_CheckedChanged);
            // 
            // cboxLF
            // 
            this.cboxLF.AutoSize = true;
            this.cboxLF.Location = new System.Drawing.Point(286, 118);
            this.cboxLF.Name = "cboxLF";
            this.cboxLF.Size = new System.Drawing.Size(59, 17);
            this.cboxLF.TabIndex = 15;
            this.cboxLF.Text = "CR+LF";
            this.toolTip1.SetToolTip(this.cboxLF, "Сохранять лог в файл");
            this.cboxLF.UseVisualStyleBackColor = true;
            this.cboxLF.Visible = false;
            this.cboxLF.CheckedChanged += new System.EventHandler(this.cboxLF_CheckedChanged);
            // 
            // cboxLogView
            // 
            this.cboxLogView.AutoSize = true;
            this.cboxLogView.Location = new System.Drawing.Point(286, 72);
            this.cboxLogView.Name = "cboxLogView";
            this.cboxLogView.Size = new System.Drawing.Size(123, 17);
            this.cboxLogView.TabIndex = 16;
            this.cboxLogView.Text = "Отображать обмен";
            this.toolTip1.SetToolTip(this.cboxLogView, "Отображать ход программирования");
            this.cboxLogView.UseVisualStyleBackColor = true;
            this.cboxLogView.Visible = false;
            this.cboxLogView.CheckedChanged += new System.EventHandler(this.cboxLogView_CheckedChanged);
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "1200",
            "9600",
            "57600",
            "115200",
            "230400"});
            this.comboBox1.Location = new System.Drawing.Point(37, 36);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(95, 21);
            this.comboBox1.TabIndex = 6;
            this.comboBox1.Visible = false;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Скорость порта:";
            this.label1.Visible = false;
            // 
            // cb_im
            // 
            this.cb_im.AutoSize = true;
            this.cb_im.Location = new System.Drawing.Point(470, 141);
            this.cb_im.Name = "cb_im";
            this.cb_im.Size = new System.Drawing.Size(77, 17);
            this.cb_im.TabIndex = 8;
            this.cb_im.Text = "image_hhx";
            this.cb_im.UseVisualStyleBackColor = true;
            this.cb_im.Visible = false;
            // 
            // btnFolder
            // 
            this.btnFolder.Location = new System.Drawing.Point(457, 195);
            this.btnFolder.Name = "btnFolder";
            this.btnFolder.Size = new System.Drawing.Size(51, 23);
            this.btnFolder.TabIndex = 9;
            this.btnFolder.Text = "Папки";
            this.btnFolder.UseVisualStyleBackColor = true;
            this.btnFolder.Click += new System.EventHandler(this.btnFolder_Click);
            // 
            // tb1
            // 
            this.tb1.Location = new System.Drawing.Point(37, 195);
            this.tb1.Name = "tb1";
            this.tb1.Size = new System.Drawing.Size(397, 20);
            this.tb1.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(38, 179);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Папка для файлов";
            // 
            // bnSend
            // 
            this.bnSend.Location = new System.Drawing.Point(457, 68);
            this.bnSend.Name = "bnSend";
            this.bnSend.Size = new System.Drawing.Size(51, 23);
            this.bnSend.TabIndex = 14;
            this.bnSend.Text = "команды";
            this.bnSend.UseVisualStyleBackColor = true;
            this.bnSend.Visible = false;
            this.bnSend.Click += new System.EventHandler(this.bnSend_Click);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(457, 95);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(51, 23);
            this.btnTest.TabIndex = 17;
            this.btnTest.Text = "Тест";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Visible = false;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // FormSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(559, 282);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.cboxLogView);
            this.Controls.Add(this.cboxLF);
            this.Controls.Add(this.bnSend);
            this.Controls.Add(this.cboxBin);
            this.Controls.Add(this.cboxLogPorts);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tb1);
            this.Controls.Add(this.btnFolder);
            this.Controls.Add(this.cb_im);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.cboxLog);
            this.Controls.Add(this.cboxLogToFile);
            this.Controls.Add(this.cboxTimeToFile);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.cboxTime);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormSettings";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Настройки";
            this.Load += new System.EventHandler(this.FormSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
