using System.Windows.Forms;

namespace DbApi.UI.WizardPanes
{
    partial class CodeMappingForm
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
            this.labelInstructions = new System.Windows.Forms.Label();
            this.listViewCodes = new System.Windows.Forms.ListView();
            this.columnHeaderCode = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.groupBoxDataEntry = new System.Windows.Forms.GroupBox();
            this.comboBoxMapsTo2 = new System.Windows.Forms.ComboBox();
            this.labelMapsTo2 = new System.Windows.Forms.Label();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.comboBoxMapsTo1 = new System.Windows.Forms.ComboBox();
            this.textBoxNewCode = new System.Windows.Forms.TextBox();
            this.labelMapsTo1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.groupBoxDataEntry.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelInstructions
            // 
            this.labelInstructions.AutoSize = true;
            this.labelInstructions.Location = new System.Drawing.Point(18, 14);
            this.labelInstructions.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelInstructions.Name = "labelInstructions";
            this.labelInstructions.Size = new System.Drawing.Size(98, 20);
            this.labelInstructions.TabIndex = 1;
            this.labelInstructions.Text = "[instructions]";
            // 
            // listViewCodes
            // 
            this.listViewCodes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderCode,
            this.columnHeader1,
            this.columnHeader2});
            this.listViewCodes.FullRowSelect = true;
            this.listViewCodes.HideSelection = false;
            this.listViewCodes.Location = new System.Drawing.Point(18, 46);
            this.listViewCodes.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.listViewCodes.MultiSelect = false;
            this.listViewCodes.Name = "listViewCodes";
            this.listViewCodes.Size = new System.Drawing.Size(644, 196);
            this.listViewCodes.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewCodes.TabIndex = 1;
            this.listViewCodes.UseCompatibleStateImageBehavior = false;
            this.listViewCodes.View = System.Windows.Forms.View.Details;
            this.listViewCodes.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(listViewCodes_ItemSelectionChanged);
            // 
            // columnHeaderCode
            // 
            this.columnHeaderCode.Text = "Code";
            this.columnHeaderCode.Width = 173;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "ColumnHeader1";
            this.columnHeader1.Width = 236;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "ColumnHeader2";
            this.columnHeader2.Width = 236;
            this.listViewCodes.Enter += new System.EventHandler(this.listViewCodes_Enter);
            this.listViewCodes.Leave += new System.EventHandler(this.listViewCodes_Leave);
            // 
            // groupBoxDataEntry
            // 
            this.groupBoxDataEntry.Controls.Add(this.comboBoxMapsTo2);
            this.groupBoxDataEntry.Controls.Add(this.labelMapsTo2);
            this.groupBoxDataEntry.Controls.Add(this.buttonDelete);
            this.groupBoxDataEntry.Controls.Add(this.buttonAdd);
            this.groupBoxDataEntry.Controls.Add(this.comboBoxMapsTo1);
            this.groupBoxDataEntry.Controls.Add(this.textBoxNewCode);
            this.groupBoxDataEntry.Controls.Add(this.labelMapsTo1);
            this.groupBoxDataEntry.Controls.Add(this.label3);
            this.groupBoxDataEntry.Location = new System.Drawing.Point(18, 254);
            this.groupBoxDataEntry.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBoxDataEntry.Name = "groupBoxDataEntry";
            this.groupBoxDataEntry.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBoxDataEntry.Size = new System.Drawing.Size(646, 217);
            this.groupBoxDataEntry.TabIndex = 3;
            this.groupBoxDataEntry.TabStop = false;
            this.groupBoxDataEntry.Text = "groupBox1";
            // 
            // comboBoxMapsTo2
            // 
            this.comboBoxMapsTo2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMapsTo2.FormattingEnabled = true;
            this.comboBoxMapsTo2.Location = new System.Drawing.Point(150, 122);
            this.comboBoxMapsTo2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxMapsTo2.Name = "comboBoxMapsTo2";
            this.comboBoxMapsTo2.Size = new System.Drawing.Size(485, 28);
            this.comboBoxMapsTo2.TabIndex = 4;
            this.comboBoxMapsTo2.SelectedIndexChanged += new System.EventHandler(this.comboBoxMapsTo2_SelectedIndexChanged);
            // 
            // labelMapsTo2
            // 
            this.labelMapsTo2.AutoSize = true;
            this.labelMapsTo2.Location = new System.Drawing.Point(10, 127);
            this.labelMapsTo2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMapsTo2.Name = "labelMapsTo2";
            this.labelMapsTo2.Size = new System.Drawing.Size(74, 20);
            this.labelMapsTo2.TabIndex = 6;
            this.labelMapsTo2.Text = "&Maps To:";
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(492, 165);
            this.buttonDelete.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(112, 35);
            this.buttonDelete.TabIndex = 6;
            this.buttonDelete.Text = "&Delete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonAdd.Location = new System.Drawing.Point(370, 165);
            this.buttonAdd.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(112, 35);
            this.buttonAdd.TabIndex = 5;
            this.buttonAdd.Text = "&Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // comboBoxMapsTo1
            // 
            this.comboBoxMapsTo1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMapsTo1.FormattingEnabled = true;
            this.comboBoxMapsTo1.Location = new System.Drawing.Point(150, 75);
            this.comboBoxMapsTo1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxMapsTo1.Name = "comboBoxMapsTo1";
            this.comboBoxMapsTo1.Size = new System.Drawing.Size(485, 28);
            this.comboBoxMapsTo1.TabIndex = 3;
            this.comboBoxMapsTo1.SelectedIndexChanged += new System.EventHandler(this.comboBoxMapsTo1_SelectedIndexChanged);
            // 
            // textBoxNewCode
            // 
            this.textBoxNewCode.Location = new System.Drawing.Point(150, 29);
            this.textBoxNewCode.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textBoxNewCode.Name = "textBoxNewCode";
            this.textBoxNewCode.Size = new System.Drawing.Size(485, 26);
            this.textBoxNewCode.TabIndex = 2;
            this.textBoxNewCode.TextChanged += new System.EventHandler(this.textBoxNewCode_TextChanged);
            // 
            // labelMapsTo1
            // 
            this.labelMapsTo1.AutoSize = true;
            this.labelMapsTo1.Location = new System.Drawing.Point(9, 80);
            this.labelMapsTo1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMapsTo1.Name = "labelMapsTo1";
            this.labelMapsTo1.Size = new System.Drawing.Size(74, 20);
            this.labelMapsTo1.TabIndex = 2;
            this.labelMapsTo1.Text = "&Maps To:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(9, 34);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 20);
            this.label3.TabIndex = 0;
            this.label3.Text = "&New Code:";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(510, 548);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(112, 35);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Image = global::DbApi.Properties.Resources.help;
            this.buttonHelp.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.buttonHelp.Location = new System.Drawing.Point(632, 548);
            this.buttonHelp.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(33, 35);
            this.buttonHelp.TabIndex = 8;
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.Location = new System.Drawing.Point(388, 548);
            this.buttonSave.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(112, 35);
            this.buttonSave.TabIndex = 7;
            this.buttonSave.Text = "&Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // CodeMappingForm
            // 
            this.AcceptButton = this.buttonAdd;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(682, 597);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.groupBoxDataEntry);
            this.Controls.Add(this.listViewCodes);
            this.Controls.Add(this.labelInstructions);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CodeMappingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CodeMappingForm";
            this.Activated += new System.EventHandler(this.CodeMappingForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CodeMappingForm_FormClosing);
            this.Load += new System.EventHandler(this.CodeMappingForm_Load);
            this.groupBoxDataEntry.ResumeLayout(false);
            this.groupBoxDataEntry.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected System.Windows.Forms.ComboBox comboBoxMapsTo1;
        protected System.Windows.Forms.TextBox textBoxNewCode;
        protected System.Windows.Forms.Label labelMapsTo1;
        protected System.Windows.Forms.Label label3;
        protected System.Windows.Forms.Button buttonCancel;
        protected System.Windows.Forms.Button buttonHelp;
        protected System.Windows.Forms.Button buttonSave;
        protected System.Windows.Forms.ListView listViewCodes;
        protected System.Windows.Forms.Label labelInstructions;
        protected System.Windows.Forms.GroupBox groupBoxDataEntry;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        protected System.Windows.Forms.ComboBox comboBoxMapsTo2;
        protected System.Windows.Forms.Label labelMapsTo2;
        private System.Windows.Forms.ColumnHeader columnHeaderCode;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button buttonDelete;
        protected System.Windows.Forms.Button buttonAdd;
    }
}
