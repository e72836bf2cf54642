namespace TorneVo
{
    partial class FormDiagnost
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDiagnost));
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cb_m1 = new System.Windows.Forms.CheckBox();
            this.cb_m11 = new System.Windows.Forms.CheckBox();
            this.cb_m2 = new System.Windows.Forms.CheckBox();
            this.cb_m21 = new System.Windows.Forms.CheckBox();
            this.cb_pc = new System.Windows.Forms.CheckBox();
            this.cb_ev = new System.Windows.Forms.CheckBox();
            this.cb_boot = new System.Windows.Forms.CheckBox();
            this.cb_key = new System.Windows.Forms.CheckBox();
            this.cb_set = new System.Windows.Forms.CheckBox();
            this.cb_bus = new System.Windows.Forms.CheckBox();
            this.cb_i2c = new System.Windows.Forms.CheckBox();
            this.cb_nbus = new System.Windows.Forms.CheckBox();
            this.cb_tlm1 = new System.Windows.Forms.CheckBox();
            this.cb_tlm11 = new System.Windows.Forms.CheckBox();
            this.cb_tlm2 = new System.Windows.Forms.CheckBox();
            this.cb_tlm21 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(113, 213);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Сохранить";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(262, 213);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "Отмена";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(343, 183);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "label1";
            // 
            // cb_m1
            // 
            this.cb_m1.AutoSize = true;
            this.cb_m1.Location = new System.Drawing.Point(33, 18);
            this.cb_m1.Name = "cb_m1";
            this.cb_m1.Size = new System.Drawing.Size(66, 17);
            this.cb_m1.TabIndex = 3;
            this.cb_m1.Text = "modem1";
            this.cb_m1.UseVisualStyleBackColor = true;
            this.cb_m1.CheckedChanged += new System.EventHandler(this.cb_m1_CheckedChanged);
            // 
            // cb_m11
            // 
            this.cb_m11.AutoSize = true;
            this.cb_m11.Location = new System.Drawing.Point(33, 41);
            this.cb_m11.Name = "cb_m11";
            this.cb_m11.Size = new System.Drawing.Size(72, 17);
            this.cb_m11.TabIndex = 4;
            this.cb_m11.Text = "modem1_";
            this.cb_m11.UseVisualStyleBackColor = true;
            this.cb_m11.CheckedChanged += new System.EventHandler(this.cb_m11_CheckedChanged);
            // 
            // cb_m2
            // 
            this.cb_m2.AutoSize = true;
            this.cb_m2.Location = new System.Drawing.Point(33, 64);
            this.cb_m2.Name = "cb_m2";
            this.cb_m2.Size = new System.Drawing.Size(66, 17);
            this.cb_m2.TabIndex = 5;
            this.cb_m2.Text = "modem2";
            this.cb_m2.UseVisualStyleBackColor = true;
            this.cb_m2.CheckedChanged += new System.EventHandler(this.cb_m2_CheckedChanged);
            // 
            // cb_m21
            // 
            this.cb_m21.AutoSize = true;
            this.cb_m21.Location = new System.Drawing.Point(33, 87);
            this.cb_m21.Name = "cb_m21";
            this.cb_m21.Size = new System.Drawing.Size(72, 17);
            this.cb_m21.TabIndex = 6;
            this.cb_m21.Text = "modem2_";
            this.cb_m21.UseVisualStyleBackColor = true;
            this.cb_m21.CheckedChanged += new System.EventHandler(this.cb_m21_CheckedChanged);
            // 
            // cb_pc
            // 
            this.cb_pc.AutoSize = true;
            this.cb_pc.Location = new System.Drawing.Point(33, 110);
            this.cb_pc.Name = "cb_pc";
            this.cb_pc.Size = new System.Drawing.Size(38, 17);
            this.cb_pc.TabIndex = 7;
            this.cb_pc.Text = "pc";
            this.cb_pc.UseVisualStyleBackColor = true;
            this.cb_pc.CheckedChanged += new System.EventHandler(this.cb_pc_CheckedChanged);
            // 
            // cb_ev
            // 
            this.cb_ev.AutoSize = true;
            this.cb_ev.Location = new System.Drawing.Point(33, 133);
            this.cb_ev.Name = "cb_ev";
            this.cb_ev.Size = new System.Drawing.Size(53, 17);
            this.cb_ev.TabIndex = 8;
            this.cb_ev.Text = "event";
            this.cb_ev.UseVisualStyleBackColor = true;
            this.cb_ev.CheckedChanged += new System.EventHandler(this.cb_ev_CheckedChanged);
            // 
            // cb_boot
            // 
            this.cb_boot.AutoSize = true;
            this.cb_boot.Location = new System.Drawing.Point(33, 156);
            this.cb_boot.Name = "cb_boot";
            this.cb_boot.Size = new System.Drawing.Size(47, 17);
            this.cb_boot.TabIndex = 9;
            this.cb_boot.Text = "boot";
            this.cb_boot.UseVisualStyleBackColor = true;
            this.cb_boot.CheckedChanged += new System.EventHandler(this.cb_boot_CheckedChanged);
            // 
            // cb_key
            // 
            this.cb_key.AutoSize = true;
            this.cb_key.Location = new System.Drawing.Point(33, 179);
            this.cb_key.Name = "cb_key";
            this.cb_key.Size = new System.Drawing.Size(43, 17);
            this.cb_key.TabIndex = 10;
            this.cb_key.Text = "key";
            this.cb_key.UseVisualStyleBackColor = true;
            this.cb_key.CheckedChanged += new System.EventHandler(this.cb_key_CheckedChanged);
            // 
            // cb_set
            // 
            this.cb_set.AutoSize = true;
            this.cb_set.Location = new System.Drawing.Point(157, 18);
            this.cb_set.Name = "cb_set";
            this.cb_set.Size = new System.Drawing.Size(62, 17);
            this.cb_set.TabIndex = 11;
            this.cb_set.Text = "settings";
            this.cb_set.UseVisualStyleBackColor = true;
            this.cb_set.CheckedChanged += new System.EventHandler(this.cb_set_CheckedChanged);
            // 
            // cb_bus
            // 
            this.cb_bus.AutoSize = true;
            this.cb_bus.Location = new System.Drawing.Point(157, 41);
            this.cb_bus.Name = "cb_bus";
            this.cb_bus.Size = new System.Drawing.Size(43, 17);
            this.cb_bus.TabIndex = 12;
            this.cb_bus.Text = "bus";
            this.cb_bus.UseVisualStyleBackColor = true;
            this.cb_bus.CheckedChanged += new System.EventHandler(this.cb_bus_CheckedChanged);
            // 
            // cb_i2c
            // 
            this.cb_i2c.AutoSize = true;
            this.cb_i2c.Location = new System.Drawing.Point(157, 64);
            this.cb_i2c.Name = "cb_i2c";
            this.cb_i2c.Size = new System.Drawing.Size(52, 17);
            this.cb_i2c.TabIndex = 13;
            this.cb_i2c.Text = "com2";
            this.cb_i2c.UseVisualStyleBackColor = true;
            this.cb_i2c.CheckedChanged += new System.EventHandler(this.cb_i2c_CheckedChanged);
            // 
            // cb_nbus
            // 
            this.cb_nbus.AutoSize = true;
            this.cb_nbus.Location = new System.Drawing.Point(157, 87);
            this.cb_nbus.Name = "cb_nbus";
            this.cb_nbus.Size = new System.Drawing.Size(61, 17);
            this.cb_nbus.TabIndex = 14;
            this.cb_nbus.Text = "bus485";
            this.cb_nbus.UseVisualStyleBackColor = true;
            this.cb_nbus.CheckedChanged += new System.EventHandler(this.cb_nbus_CheckedChanged);
            // 
            // cb_tlm1
            // 
            this.cb_tlm1.AutoSize = true;
            this.cb_tlm1.Location = new System.Drawing.Point(157, 110);
            this.cb_tlm1.Name = "cb_tlm1";
            this.cb_tlm1.Size = new System.Drawing.Size(45, 17);
            this.cb_tlm1.TabIndex = 15;
            this.cb_tlm1.Text = "tlm1";
            this.cb_tlm1.UseVisualStyleBackColor = true;
            this.cb_tlm1.CheckedChanged += new System.EventHandler(this.cb_tlm1_CheckedChanged);
            // 
            // cb_tlm11
            // 
            this.cb_tlm11.AutoSize = true;
            this.cb_tlm11.Location = new System.Drawing.Point(157, 133);
            this.cb_tlm11.Name = "cb_tlm11";
            this.cb_tlm11.Size = new System.Drawing.Size(51, 17);
            this.cb_tlm11.TabIndex = 16;
            this.cb_tlm11.Text = "tlm1_";
            this.cb_tlm11.UseVisualStyleBackColor = true;
            this.cb_tlm11.CheckedChanged += new System.EventHandler(this.cb_tlm11_CheckedChanged);
            // 
            // cb_tlm2
            // 
            this.cb_tlm2.AutoSize = true;
            this.cb_tlm2.Location = new System.Drawing.Point(157, 156);
            this.cb_tlm2.Name = "cb_tlm2";
            this.cb_tlm2.Size = new System.Drawing.Size(45, 17);
            this.cb_tlm2.TabIndex = 17;
            this.cb_tlm2.Text = "tlm2";
            this.cb_tlm2.UseVisualStyleBackColor = true;
            this.cb_tlm2.CheckedChanged += new System.EventHandler(this.cb_tlm2_CheckedChanged);
            // 
            // cb_tlm21
            // 
            this.cb_tlm21.AutoSize = true;
            this.cb_tlm21.Location = new System.Drawing.Point(157, 179);
            this.cb_tlm21.Name = "cb_tlm21";
            this.cb_tlm21.Size = new System.Drawing.Size(51, 17);
            this.cb_tlm21.TabIndex = 18;
            this.cb_tlm21.Text = "tlm2_";
            this.cb_tlm21.UseVisualStyleBackColor = true;
            this.cb_tlm21.CheckedChanged += new System.EventHandler(this.cb_tlm21_CheckedChanged);
            // 
            // FormDiagnost
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(421, 267);
            this.Controls.Add(this.cb_tlm21);
            this.Controls.Add(this.cb_tlm2);
            this.Controls.Add(this.cb_tlm11);
            this.Controls.Add(this.cb_tlm1);
            this.Controls.Add(this.cb_nbus);
            this.Controls.Add(this.cb_i2c);
            this.Controls.Add(this.cb_bus);
            this.Controls.Add(this.cb_set);
            this.Controls.Add(this.cb_key);
            this.Controls.Add(this.cb_boot);
            this.Controls.Add(this.cb_ev);
            this.Controls.Add(this.cb_pc);
            this.Controls.Add(this.cb_m21);
            this.Controls.Add(this.cb_m2);
            this.Controls.Add(this.cb_m11);
            this.Controls.Add(this.cb_m1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormDiagnost";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DG diagnostic";
            this.Load += new System.EventHandler(this.FormDiagnost_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cb_m1;
        private System.Windows.Forms.CheckBox cb_m11;
        private System.Windows.Forms.CheckBox cb_m2;
        private System.Windows.Forms.CheckBox cb_m21;
        private System.Windows.Forms.CheckBox cb_pc;
        private System.Windows.Forms.CheckBox cb_ev;
        private System.Windows.Forms.CheckBox cb_boot;
        private System.Windows.Forms.CheckBox cb_key;
        private System.Windows.Forms.CheckBox cb_set;
        private System.Windows.Forms.CheckBox cb_bus;
        private System.Windows.Forms.CheckBox cb_i2c;
        private System.Windows.Forms.CheckBox cb_nbus;
        private System.Windows.Forms.CheckBox cb_tlm1;
        private System.Windows.Forms.CheckBox cb_tlm11;
        private System.Windows.Forms.CheckBox cb_tlm2;
        private System.Windows.Forms.CheckBox cb_tlm21;
    }
}
