namespace DbApi.UI.WizardPanes
{
    partial class SelectExistingOdbcPane
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TextBox textBoxTop;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxUsername;
        private System.Windows.Forms.ComboBox comboBoxOdbcDataSource;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.TextBox textBoxHeaderWarning;
        private System.Windows.Forms.PictureBox pictureBoxHeaderWarning;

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
            this.textBoxTop = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxOdbcDataSource = new System.Windows.Forms.ComboBox();
            this.textBoxUsername = new System.Windows.Forms.TextBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.pictureBoxHeaderWarning = new System.Windows.Forms.PictureBox();
            this.textBoxHeaderWarning = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeaderWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textBoxHeaderWarning);
            this.panel1.Controls.Add(this.pictureBoxHeaderWarning);
            this.panel1.Controls.Add(this.textBoxPassword);
            this.panel1.Controls.Add(this.textBoxUsername);
            this.panel1.Controls.Add(this.comboBoxOdbcDataSource);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.textBoxTop);
            this.panel1.Size = new System.Drawing.Size(346, 207);
            this.panel1.TabIndex = 1;
            this.panel1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseClick);
            this.panel1.Controls.SetChildIndex(this.textBoxTop, 0);
            this.panel1.Controls.SetChildIndex(this.label1, 0);
            this.panel1.Controls.SetChildIndex(this.label2, 0);
            this.panel1.Controls.SetChildIndex(this.label3, 0);
            this.panel1.Controls.SetChildIndex(this.comboBoxOdbcDataSource, 0);
            this.panel1.Controls.SetChildIndex(this.textBoxUsername, 0);
            this.panel1.Controls.SetChildIndex(this.textBoxPassword, 0);
            this.panel1.Controls.SetChildIndex(this.pictureBoxHeaderWarning, 0);
            this.panel1.Controls.SetChildIndex(this.textBoxHeaderWarning, 0);
            // 
            // textBoxTop
            // 
            this.textBoxTop.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxTop.Location = new System.Drawing.Point(3, 3);
            this.textBoxTop.Multiline = true;
            this.textBoxTop.Name = "textBoxTop";
            this.textBoxTop.ReadOnly = true;
            this.textBoxTop.Size = new System.Drawing.Size(342, 32);
            this.textBoxTop.TabIndex = 0;
            this.textBoxTop.TabStop = false;
            this.textBoxTop.Text = "Select an existing ODBC data source and specify your credentials if required.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.DarkBlue;
            this.label1.Location = new System.Drawing.Point(19, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "ODBC Data Source:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.DarkBlue;
            this.label2.Location = new System.Drawing.Point(72, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Username:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.DarkBlue;
            this.label3.Location = new System.Drawing.Point(74, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Password:";
            // 
            // comboBoxOdbcDataSource
            // 
            this.comboBoxOdbcDataSource.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBoxOdbcDataSource.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxOdbcDataSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOdbcDataSource.FormattingEnabled = true;
            this.comboBoxOdbcDataSource.Location = new System.Drawing.Point(145, 35);
            this.comboBoxOdbcDataSource.Name = "comboBoxOdbcDataSource";
            this.comboBoxOdbcDataSource.Size = new System.Drawing.Size(183, 21);
            this.comboBoxOdbcDataSource.TabIndex = 4;
            this.comboBoxOdbcDataSource.SelectedValueChanged += new System.EventHandler(this.comboBoxOdbcDataSource_SelectedValueChanged);
            this.comboBoxOdbcDataSource.DropDown += new System.EventHandler(this.comboBoxOdbcDataSource_DropDown);
            // 
            // textBoxUsername
            // 
            this.textBoxUsername.Location = new System.Drawing.Point(145, 58);
            this.textBoxUsername.Name = "textBoxUsername";
            this.textBoxUsername.Size = new System.Drawing.Size(162, 20);
            this.textBoxUsername.TabIndex = 5;
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(145, 80);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new System.Drawing.Size(162, 20);
            this.textBoxPassword.TabIndex = 6;
            this.textBoxPassword.UseSystemPasswordChar = true;
            // 
            // pictureBoxHeaderWarning
            // 
            this.pictureBoxHeaderWarning.Image = global::DbApi.Properties.Resources.WarningHS;
            this.pictureBoxHeaderWarning.Location = new System.Drawing.Point(12, 114);
            this.pictureBoxHeaderWarning.Name = "pictureBoxHeaderWarning";
            this.pictureBoxHeaderWarning.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxHeaderWarning.TabIndex = 7;
            this.pictureBoxHeaderWarning.TabStop = false;
            // 
            // textBoxHeaderWarning
            // 
            this.textBoxHeaderWarning.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxHeaderWarning.Location = new System.Drawing.Point(39, 114);
            this.textBoxHeaderWarning.Multiline = true;
            this.textBoxHeaderWarning.Name = "textBoxHeaderWarning";
            this.textBoxHeaderWarning.ReadOnly = true;
            this.textBoxHeaderWarning.Size = new System.Drawing.Size(289, 50);
            this.textBoxHeaderWarning.TabIndex = 8;
            this.textBoxHeaderWarning.Text = "Note: Microsoft Excel and Text/CSV files are required to have a header row with c" +
                "olumn names for them to function correctly.";
            // 
            // SelectExistingOdbcPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(370, 231);
            this.Name = "SelectExistingOdbc";
            this.Text = "Select Existing ODBC";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeaderWarning)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
