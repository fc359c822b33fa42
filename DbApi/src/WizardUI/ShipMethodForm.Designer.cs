namespace DbApi.WizardUI
{
    partial class ShipMethodForm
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
            this.labelMethodName = new System.Windows.Forms.Label();
            this.textBoxMethodName = new System.Windows.Forms.TextBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.labelApplyRules = new System.Windows.Forms.Label();
            this.richTextBoxDomestic = new System.Windows.Forms.RichTextBox();
            this.comboDomesticRule = new System.Windows.Forms.ComboBox();
            this.comboDomesticOption = new System.Windows.Forms.ComboBox();
            this.numericDomesticDays = new System.Windows.Forms.NumericUpDown();
            this.labelDomesticDays = new System.Windows.Forms.Label();
            this.panelDomestic = new System.Windows.Forms.Panel();
            this.line2 = new System.Windows.Forms.PictureBox();
            this.panelInternational = new System.Windows.Forms.Panel();
            this.line3 = new System.Windows.Forms.PictureBox();
            this.richTextBoxInternational = new System.Windows.Forms.RichTextBox();
            this.comboInternationalRule = new System.Windows.Forms.ComboBox();
            this.numericInternationalDays = new System.Windows.Forms.NumericUpDown();
            this.labelInternationalDays = new System.Windows.Forms.Label();
            this.comboInternationalOption = new System.Windows.Forms.ComboBox();
            this.panelMilitary = new System.Windows.Forms.Panel();
            this.richTextBoxMilitary = new System.Windows.Forms.RichTextBox();
            this.comboMilitaryRule = new System.Windows.Forms.ComboBox();
            this.numericMilitaryDays = new System.Windows.Forms.NumericUpDown();
            this.labelMilitaryDays = new System.Windows.Forms.Label();
            this.comboMilitaryOption = new System.Windows.Forms.ComboBox();
            this.line1 = new System.Windows.Forms.PictureBox();
            this.panelTop = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.numericDomesticDays)).BeginInit();
            this.panelDomestic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.line2)).BeginInit();
            this.panelInternational.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.line3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericInternationalDays)).BeginInit();
            this.panelMilitary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericMilitaryDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.line1)).BeginInit();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelMethodName
            // 
            this.labelMethodName.AutoSize = true;
            this.labelMethodName.Location = new System.Drawing.Point(3, 6);
            this.labelMethodName.Name = "labelMethodName";
            this.labelMethodName.Size = new System.Drawing.Size(153, 13);
            this.labelMethodName.TabIndex = 0;
            this.labelMethodName.Text = "If the Shipping Method name is";
            // 
            // textBoxMethodName
            // 
            this.textBoxMethodName.Location = new System.Drawing.Point(162, 3);
            this.textBoxMethodName.Name = "textBoxMethodName";
            this.textBoxMethodName.Size = new System.Drawing.Size(261, 20);
            this.textBoxMethodName.TabIndex = 1;
            this.textBoxMethodName.TextChanged += new System.EventHandler(this.textBoxMethodName_TextChanged);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(354, 342);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 4;
            this.buttonSave.Text = "&Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(435, 342);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Image = global::DbApi.Properties.Resources.help;
            this.buttonHelp.Location = new System.Drawing.Point(516, 342);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(29, 23);
            this.buttonHelp.TabIndex = 6;
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // labelApplyRules
            // 
            this.labelApplyRules.AutoSize = true;
            this.labelApplyRules.Location = new System.Drawing.Point(3, 42);
            this.labelApplyRules.Name = "labelApplyRules";
            this.labelApplyRules.Size = new System.Drawing.Size(96, 13);
            this.labelApplyRules.TabIndex = 2;
            this.labelApplyRules.Text = "Apply these rules...";
            // 
            // richTextBoxDomestic
            // 
            this.richTextBoxDomestic.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBoxDomestic.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBoxDomestic.Location = new System.Drawing.Point(3, 3);
            this.richTextBoxDomestic.Multiline = false;
            this.richTextBoxDomestic.Name = "richTextBoxDomestic";
            this.richTextBoxDomestic.ReadOnly = true;
            this.richTextBoxDomestic.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.richTextBoxDomestic.Size = new System.Drawing.Size(275, 14);
            this.richTextBoxDomestic.TabIndex = 0;
            this.richTextBoxDomestic.TabStop = false;
            this.richTextBoxDomestic.Text = "When the destination is Domestic...";
            this.richTextBoxDomestic.WordWrap = false;
            // 
            // comboDomesticRule
            // 
            this.comboDomesticRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDomesticRule.FormattingEnabled = true;
            this.comboDomesticRule.Location = new System.Drawing.Point(3, 19);
            this.comboDomesticRule.Name = "comboDomesticRule";
            this.comboDomesticRule.Size = new System.Drawing.Size(245, 21);
            this.comboDomesticRule.TabIndex = 1;
            this.comboDomesticRule.SelectedIndexChanged += new System.EventHandler(this.comboDomesticRule_SelectedIndexChanged);
            // 
            // comboDomesticOption
            // 
            this.comboDomesticOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDomesticOption.FormattingEnabled = true;
            this.comboDomesticOption.Location = new System.Drawing.Point(332, 19);
            this.comboDomesticOption.Name = "comboDomesticOption";
            this.comboDomesticOption.Size = new System.Drawing.Size(171, 21);
            this.comboDomesticOption.TabIndex = 4;
            // 
            // numericDomesticDays
            // 
            this.numericDomesticDays.Location = new System.Drawing.Point(254, 19);
            this.numericDomesticDays.Name = "numericDomesticDays";
            this.numericDomesticDays.Size = new System.Drawing.Size(41, 20);
            this.numericDomesticDays.TabIndex = 2;
            // 
            // labelDomesticDays
            // 
            this.labelDomesticDays.AutoSize = true;
            this.labelDomesticDays.Location = new System.Drawing.Point(295, 22);
            this.labelDomesticDays.Name = "labelDomesticDays";
            this.labelDomesticDays.Size = new System.Drawing.Size(35, 13);
            this.labelDomesticDays.TabIndex = 3;
            this.labelDomesticDays.Text = "day(s)";
            // 
            // panelDomestic
            // 
            this.panelDomestic.Controls.Add(this.richTextBoxDomestic);
            this.panelDomestic.Controls.Add(this.line2);
            this.panelDomestic.Controls.Add(this.comboDomesticRule);
            this.panelDomestic.Controls.Add(this.numericDomesticDays);
            this.panelDomestic.Controls.Add(this.labelDomesticDays);
            this.panelDomestic.Controls.Add(this.comboDomesticOption);
            this.panelDomestic.Location = new System.Drawing.Point(29, 99);
            this.panelDomestic.Name = "panelDomestic";
            this.panelDomestic.Size = new System.Drawing.Size(516, 63);
            this.panelDomestic.TabIndex = 1;
            // 
            // line2
            // 
            this.line2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.line2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.line2.Location = new System.Drawing.Point(0, 62);
            this.line2.Name = "line2";
            this.line2.Size = new System.Drawing.Size(516, 1);
            this.line2.TabIndex = 10;
            this.line2.TabStop = false;
            // 
            // panelInternational
            // 
            this.panelInternational.Controls.Add(this.line3);
            this.panelInternational.Controls.Add(this.richTextBoxInternational);
            this.panelInternational.Controls.Add(this.comboInternationalRule);
            this.panelInternational.Controls.Add(this.numericInternationalDays);
            this.panelInternational.Controls.Add(this.labelInternationalDays);
            this.panelInternational.Controls.Add(this.comboInternationalOption);
            this.panelInternational.Location = new System.Drawing.Point(29, 178);
            this.panelInternational.Name = "panelInternational";
            this.panelInternational.Size = new System.Drawing.Size(516, 68);
            this.panelInternational.TabIndex = 2;
            // 
            // line3
            // 
            this.line3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.line3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.line3.Location = new System.Drawing.Point(0, 67);
            this.line3.Name = "line3";
            this.line3.Size = new System.Drawing.Size(516, 1);
            this.line3.TabIndex = 11;
            this.line3.TabStop = false;
            // 
            // richTextBoxInternational
            // 
            this.richTextBoxInternational.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBoxInternational.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBoxInternational.Location = new System.Drawing.Point(3, 3);
            this.richTextBoxInternational.Multiline = false;
            this.richTextBoxInternational.Name = "richTextBoxInternational";
            this.richTextBoxInternational.ReadOnly = true;
            this.richTextBoxInternational.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.richTextBoxInternational.Size = new System.Drawing.Size(275, 14);
            this.richTextBoxInternational.TabIndex = 0;
            this.richTextBoxInternational.TabStop = false;
            this.richTextBoxInternational.Text = "When the destination is International...";
            this.richTextBoxInternational.WordWrap = false;
            // 
            // comboInternationalRule
            // 
            this.comboInternationalRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboInternationalRule.FormattingEnabled = true;
            this.comboInternationalRule.Location = new System.Drawing.Point(3, 19);
            this.comboInternationalRule.Name = "comboInternationalRule";
            this.comboInternationalRule.Size = new System.Drawing.Size(245, 21);
            this.comboInternationalRule.TabIndex = 1;
            this.comboInternationalRule.SelectedIndexChanged += new System.EventHandler(this.comboInternationalRule_SelectedIndexChanged);
            // 
            // numericInternationalDays
            // 
            this.numericInternationalDays.Location = new System.Drawing.Point(254, 19);
            this.numericInternationalDays.Name = "numericInternationalDays";
            this.numericInternationalDays.Size = new System.Drawing.Size(41, 20);
            this.numericInternationalDays.TabIndex = 2;
            // 
            // labelInternationalDays
            // 
            this.labelInternationalDays.AutoSize = true;
            this.labelInternationalDays.Location = new System.Drawing.Point(295, 22);
            this.labelInternationalDays.Name = "labelInternationalDays";
            this.labelInternationalDays.Size = new System.Drawing.Size(35, 13);
            this.labelInternationalDays.TabIndex = 3;
            this.labelInternationalDays.Text = "day(s)";
            // 
            // comboInternationalOption
            // 
            this.comboInternationalOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboInternationalOption.FormattingEnabled = true;
            this.comboInternationalOption.Location = new System.Drawing.Point(332, 19);
            this.comboInternationalOption.Name = "comboInternationalOption";
            this.comboInternationalOption.Size = new System.Drawing.Size(171, 21);
            this.comboInternationalOption.TabIndex = 4;
            // 
            // panelMilitary
            // 
            this.panelMilitary.Controls.Add(this.richTextBoxMilitary);
            this.panelMilitary.Controls.Add(this.comboMilitaryRule);
            this.panelMilitary.Controls.Add(this.numericMilitaryDays);
            this.panelMilitary.Controls.Add(this.labelMilitaryDays);
            this.panelMilitary.Controls.Add(this.comboMilitaryOption);
            this.panelMilitary.Location = new System.Drawing.Point(29, 263);
            this.panelMilitary.Name = "panelMilitary";
            this.panelMilitary.Size = new System.Drawing.Size(516, 57);
            this.panelMilitary.TabIndex = 3;
            // 
            // richTextBoxMilitary
            // 
            this.richTextBoxMilitary.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBoxMilitary.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBoxMilitary.Location = new System.Drawing.Point(3, 3);
            this.richTextBoxMilitary.Multiline = false;
            this.richTextBoxMilitary.Name = "richTextBoxMilitary";
            this.richTextBoxMilitary.ReadOnly = true;
            this.richTextBoxMilitary.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.richTextBoxMilitary.Size = new System.Drawing.Size(275, 14);
            this.richTextBoxMilitary.TabIndex = 0;
            this.richTextBoxMilitary.TabStop = false;
            this.richTextBoxMilitary.Text = "When the destination is Military...";
            this.richTextBoxMilitary.WordWrap = false;
            // 
            // comboMilitaryRule
            // 
            this.comboMilitaryRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMilitaryRule.FormattingEnabled = true;
            this.comboMilitaryRule.Location = new System.Drawing.Point(3, 19);
            this.comboMilitaryRule.Name = "comboMilitaryRule";
            this.comboMilitaryRule.Size = new System.Drawing.Size(245, 21);
            this.comboMilitaryRule.TabIndex = 1;
            this.comboMilitaryRule.SelectedIndexChanged += new System.EventHandler(this.comboMilitaryRule_SelectedIndexChanged);
            // 
            // numericMilitaryDays
            // 
            this.numericMilitaryDays.Location = new System.Drawing.Point(254, 19);
            this.numericMilitaryDays.Name = "numericMilitaryDays";
            this.numericMilitaryDays.Size = new System.Drawing.Size(41, 20);
            this.numericMilitaryDays.TabIndex = 2;
            // 
            // labelMilitaryDays
            // 
            this.labelMilitaryDays.AutoSize = true;
            this.labelMilitaryDays.Location = new System.Drawing.Point(295, 22);
            this.labelMilitaryDays.Name = "labelMilitaryDays";
            this.labelMilitaryDays.Size = new System.Drawing.Size(35, 13);
            this.labelMilitaryDays.TabIndex = 3;
            this.labelMilitaryDays.Text = "day(s)";
            // 
            // comboMilitaryOption
            // 
            this.comboMilitaryOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMilitaryOption.FormattingEnabled = true;
            this.comboMilitaryOption.Location = new System.Drawing.Point(332, 19);
            this.comboMilitaryOption.Name = "comboMilitaryOption";
            this.comboMilitaryOption.Size = new System.Drawing.Size(171, 21);
            this.comboMilitaryOption.TabIndex = 4;
            // 
            // line1
            // 
            this.line1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.line1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.line1.Location = new System.Drawing.Point(0, 58);
            this.line1.Name = "line1";
            this.line1.Size = new System.Drawing.Size(539, 1);
            this.line1.TabIndex = 9;
            this.line1.TabStop = false;
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.textBoxMethodName);
            this.panelTop.Controls.Add(this.line1);
            this.panelTop.Controls.Add(this.labelMethodName);
            this.panelTop.Controls.Add(this.labelApplyRules);
            this.panelTop.Location = new System.Drawing.Point(6, 12);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(539, 59);
            this.panelTop.TabIndex = 0;
            // 
            // ShipMethodForm
            // 
            this.AcceptButton = this.buttonSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(557, 386);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelMilitary);
            this.Controls.Add(this.panelInternational);
            this.Controls.Add(this.panelDomestic);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShipMethodForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Shipping Method";
            this.Shown += new System.EventHandler(this.EditShipMethod_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.numericDomesticDays)).EndInit();
            this.panelDomestic.ResumeLayout(false);
            this.panelDomestic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.line2)).EndInit();
            this.panelInternational.ResumeLayout(false);
            this.panelInternational.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.line3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericInternationalDays)).EndInit();
            this.panelMilitary.ResumeLayout(false);
            this.panelMilitary.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericMilitaryDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.line1)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelMethodName;
        private System.Windows.Forms.TextBox textBoxMethodName;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Label labelApplyRules;
        private System.Windows.Forms.RichTextBox richTextBoxDomestic;
        private System.Windows.Forms.ComboBox comboDomesticRule;
        private System.Windows.Forms.ComboBox comboDomesticOption;
        private System.Windows.Forms.NumericUpDown numericDomesticDays;
        private System.Windows.Forms.Label labelDomesticDays;
        private System.Windows.Forms.Panel panelDomestic;
        private System.Windows.Forms.Panel panelInternational;
        private System.Windows.Forms.RichTextBox richTextBoxInternational;
        private System.Windows.Forms.ComboBox comboInternationalRule;
        private System.Windows.Forms.NumericUpDown numericInternationalDays;
        private System.Windows.Forms.Label labelInternationalDays;
        private System.Windows.Forms.ComboBox comboInternationalOption;
        private System.Windows.Forms.Panel panelMilitary;
        private System.Windows.Forms.RichTextBox richTextBoxMilitary;
        private System.Windows.Forms.ComboBox comboMilitaryRule;
        private System.Windows.Forms.NumericUpDown numericMilitaryDays;
        private System.Windows.Forms.Label labelMilitaryDays;
        private System.Windows.Forms.ComboBox comboMilitaryOption;
        private System.Windows.Forms.PictureBox line1;
        private System.Windows.Forms.PictureBox line2;
        private System.Windows.Forms.PictureBox line3;
        private System.Windows.Forms.Panel panelTop;
    }
}
