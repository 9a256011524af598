namespace DRAVEVIO.SCLTool.ECM_Utilities
{
    partial class ModbusTCP
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModbusTCP));
            this.clear = new System.Windows.Forms.Button();
            this.deleteItem = new System.Windows.Forms.Button();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.NonPriorityBox = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cancel = new System.Windows.Forms.Button();
            this.ok = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnAddPrio = new System.Windows.Forms.Button();
            this.authorizedIPUserControl1 = new DRAVEVIO.SCLTool.ECM_Utilities.AuthorizedIPUserControl();
            this.btnRemovePrio = new System.Windows.Forms.Button();
            this.ADDIPinPriority = new System.Windows.Forms.Button();
            this.priorityBox = new System.Windows.Forms.GroupBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.NonPriorityBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.priorityBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // clear
            // 
            this.clear.AutoSize = true;
            this.clear.Location = new System.Drawing.Point(327, 388);
            this.clear.Name = "clear";
            this.clear.Size = new System.Drawing.Size(75, 23);
            this.clear.TabIndex = 5;
            this.clear.Text = "Clear All";
            this.clear.UseVisualStyleBackColor = true;
            this.clear.Click += new System.EventHandler(this.clear_Click_1);
            // 
            // deleteItem
            // 
            this.deleteItem.AutoSize = true;
            this.deleteItem.Location = new System.Drawing.Point(586, 335);
            this.deleteItem.Name = "deleteItem";
            this.deleteItem.Size = new System.Drawing.Size(75, 23);
            this.deleteItem.TabIndex = 6;
            this.deleteItem.Text = "Delete Item";
            this.deleteItem.UseVisualStyleBackColor = true;
            this.deleteItem.Click += new System.EventHandler(this.deleteItem_Click);
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.AllowUserToResizeColumns = false;
            this.dataGridView2.AllowUserToResizeRows = false;
            this.dataGridView2.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView2.ColumnHeadersHeight = 20;
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView2.Location = new System.Drawing.Point(21, 20);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.ReadOnly = true;
            this.dataGridView2.RowHeadersVisible = false;
            this.dataGridView2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dataGridView2.Size = new System.Drawing.Size(219, 243);
            this.dataGridView2.TabIndex = 0;
            this.dataGridView2.DoubleClick += new System.EventHandler(this.dataGridView2_DoubleClick);
            // 
            // NonPriorityBox
            // 
            this.NonPriorityBox.Controls.Add(this.textBox1);
            this.NonPriorityBox.Controls.Add(this.label1);
            this.NonPriorityBox.Location = new System.Drawing.Point(460, 364);
            this.NonPriorityBox.Name = "NonPriorityBox";
            this.NonPriorityBox.Size = new System.Drawing.Size(222, 56);
            this.NonPriorityBox.TabIndex = 9;
            this.NonPriorityBox.TabStop = false;
            this.NonPriorityBox.Text = "Not Priority pool";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(164, 22);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(52, 20);
            this.textBox1.TabIndex = 1;
            this.textBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(133, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Number of free connection";
            // 
            // cancel
            // 
            this.cancel.AutoSize = true;
            this.cancel.Location = new System.Drawing.Point(420, 455);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(75, 23);
            this.cancel.TabIndex = 8;
            this.cancel.Text = "Cancel";
            this.cancel.UseVisualStyleBackColor = true;
            this.cancel.Click += new System.EventHandler(this.cancel_Click);
            // 
            // ok
            // 
            this.ok.AutoSize = true;
            this.ok.Location = new System.Drawing.Point(246, 455);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(75, 23);
            this.ok.TabIndex = 7;
            this.ok.Text = "OK";
            this.ok.UseVisualStyleBackColor = true;
            this.ok.Click += new System.EventHandler(this.ok_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnAddPrio);
            this.groupBox1.Controls.Add(this.authorizedIPUserControl1);
            this.groupBox1.Controls.Add(this.btnRemovePrio);
            this.groupBox1.Controls.Add(this.NonPriorityBox);
            this.groupBox1.Controls.Add(this.clear);
            this.groupBox1.Controls.Add(this.deleteItem);
            this.groupBox1.Controls.Add(this.ADDIPinPriority);
            this.groupBox1.Controls.Add(this.priorityBox);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(747, 426);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // btnAddPrio
            // 
            this.btnAddPrio.Location = new System.Drawing.Point(54, 348);
            this.btnAddPrio.Name = "btnAddPrio";
            this.btnAddPrio.Size = new System.Drawing.Size(75, 23);
            this.btnAddPrio.TabIndex = 11;
            this.btnAddPrio.Text = "Add";
            this.btnAddPrio.UseVisualStyleBackColor = true;
            this.btnAddPrio.Click += new System.EventHandler(this.btnAdd_Click_1);
            // 
            // authorizedIPUserControl1
            // 
            this.authorizedIPUserControl1.IPAddressEdit = "";
            this.authorizedIPUserControl1.IsMODBUS = false;
            this.authorizedIPUserControl1.Location = new System.Drawing.Point(33, 15);
            this.authorizedIPUserControl1.Name = "authorizedIPUserControl1";
            this.authorizedIPUserControl1.OldIPForEdit = "";
            this.authorizedIPUserControl1.SetIPAddress = "";
            this.authorizedIPUserControl1.Size = new System.Drawing.Size(249, 327);
            this.authorizedIPUserControl1.TabIndex = 1;
            this.authorizedIPUserControl1.Visible = false;
            // 
            // btnRemovePrio
            // 
            this.btnRemovePrio.AutoSize = true;
            this.btnRemovePrio.Location = new System.Drawing.Point(165, 348);
            this.btnRemovePrio.Name = "btnRemovePrio";
            this.btnRemovePrio.Size = new System.Drawing.Size(75, 23);
            this.btnRemovePrio.TabIndex = 3;
            this.btnRemovePrio.Text = "Remove";
            this.btnRemovePrio.UseVisualStyleBackColor = true;
            this.btnRemovePrio.Click += new System.EventHandler(this.btnRemovePrio_Click);
            // 
            // ADDIPinPriority
            // 
            this.ADDIPinPriority.Location = new System.Drawing.Point(327, 125);
            this.ADDIPinPriority.Name = "ADDIPinPriority";
            this.ADDIPinPriority.Size = new System.Drawing.Size(75, 41);
            this.ADDIPinPriority.TabIndex = 4;
            this.ADDIPinPriority.Text = ">>";
            this.ADDIPinPriority.UseVisualStyleBackColor = true;
            this.ADDIPinPriority.Click += new System.EventHandler(this.ADDIPinPriority_Click_1);
            // 
            // priorityBox
            // 
            this.priorityBox.Controls.Add(this.dataGridView2);
            this.priorityBox.Location = new System.Drawing.Point(449, 32);
            this.priorityBox.Name = "priorityBox";
            this.priorityBox.Size = new System.Drawing.Size(258, 277);
            this.priorityBox.TabIndex = 10;
            this.priorityBox.TabStop = false;
            this.priorityBox.Text = "Priority Pool";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(6, 0);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(171, 17);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "Enable Access Control Module";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // ModbusTCP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(778, 511);
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModbusTCP";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MODBUS TCP Properties";
            this.Load += new System.EventHandler(this.ModbusTCP_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.NonPriorityBox.ResumeLayout(false);
            this.NonPriorityBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.priorityBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button clear;
        private System.Windows.Forms.Button deleteItem;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.GroupBox NonPriorityBox;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cancel;
        private System.Windows.Forms.Button ok;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button ADDIPinPriority;
        private System.Windows.Forms.GroupBox priorityBox;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button btnRemovePrio;
        private System.Windows.Forms.Button btnAddPrio;
        private AuthorizedIPUserControl authorizedIPUserControl1;

    }
}
