namespace DbApi.UI.WizardPanes
{
    partial class PostbackFormPaneSS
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControlMapping = new System.Windows.Forms.TabControl();
            this.tabPagePackage = new System.Windows.Forms.TabPage();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.comboBoxShippingAmount = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.comboBoxConfirmationService = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxPackageType = new System.Windows.Forms.ComboBox();
            this.comboBoxCarrierCode = new System.Windows.Forms.ComboBox();
            this.buttonPrintDate = new System.Windows.Forms.Button();
            this.buttonMailDate = new System.Windows.Forms.Button();
            this.buttonOrderId = new System.Windows.Forms.Button();
            this.comboBoxStatus = new System.Windows.Forms.ComboBox();
            this.comboBoxInsuranceFee = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxInsuredValue = new System.Windows.Forms.ComboBox();
            this.comboBoxCostCode = new System.Windows.Forms.ComboBox();
            this.comboBoxPrintDate = new System.Windows.Forms.ComboBox();
            this.comboBoxMailDate = new System.Windows.Forms.ComboBox();
            this.comboBoxTrackingNumber = new System.Windows.Forms.ComboBox();
            this.comboBoxServiceCode = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxOrderId = new System.Windows.Forms.ComboBox();
            this.tabPageRecipient = new System.Windows.Forms.TabPage();
            this.comboBoxAddress3 = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxPhone = new System.Windows.Forms.ComboBox();
            this.comboBoxCountry = new System.Windows.Forms.ComboBox();
            this.comboBoxZIP = new System.Windows.Forms.ComboBox();
            this.comboBoxState = new System.Windows.Forms.ComboBox();
            this.comboBoxCity = new System.Windows.Forms.ComboBox();
            this.comboBoxAddress2 = new System.Windows.Forms.ComboBox();
            this.comboBoxAddress1 = new System.Windows.Forms.ComboBox();
            this.comboBoxCompany = new System.Windows.Forms.ComboBox();
            this.comboBoxFullName = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.comboBoxDbTables = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBoxNote1 = new System.Windows.Forms.TextBox();
            this.FormToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.tabControlMapping.SuspendLayout();
            this.tabPagePackage.SuspendLayout();
            this.tabPageRecipient.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabControlMapping);
            this.panel1.Controls.Add(this.comboBoxDbTables);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.textBoxNote1);
            this.panel1.Location = new System.Drawing.Point(12, 9);
            this.panel1.Size = new System.Drawing.Size(410, 603);
            this.panel1.Controls.SetChildIndex(this.textBoxWarning, 0);
            this.panel1.Controls.SetChildIndex(this.textBoxNote1, 0);
            this.panel1.Controls.SetChildIndex(this.textBox1, 0);
            this.panel1.Controls.SetChildIndex(this.label1, 0);
            this.panel1.Controls.SetChildIndex(this.comboBoxDbTables, 0);
            this.panel1.Controls.SetChildIndex(this.tabControlMapping, 0);
            // 
            // textBoxWarning
            // 
            this.textBoxWarning.Location = new System.Drawing.Point(0, 567);
            this.textBoxWarning.Size = new System.Drawing.Size(410, 36);
            // 
            // tabControlMapping
            // 
            this.tabControlMapping.Controls.Add(this.tabPagePackage);
            this.tabControlMapping.Controls.Add(this.tabPageRecipient);
            this.tabControlMapping.Location = new System.Drawing.Point(6, 98);
            this.tabControlMapping.Name = "tabControlMapping";
            this.tabControlMapping.SelectedIndex = 0;
            this.tabControlMapping.Size = new System.Drawing.Size(383, 417);
            this.tabControlMapping.TabIndex = 43;
            this.tabControlMapping.Tag = "";
            // 
            // tabPagePackage
            // 
            this.tabPagePackage.Controls.Add(this.label10);
            this.tabPagePackage.Controls.Add(this.label9);
            this.tabPagePackage.Controls.Add(this.label6);
            this.tabPagePackage.Controls.Add(this.button3);
            this.tabPagePackage.Controls.Add(this.comboBoxShippingAmount);
            this.tabPagePackage.Controls.Add(this.label21);
            this.tabPagePackage.Controls.Add(this.comboBoxConfirmationService);
            this.tabPagePackage.Controls.Add(this.label2);
            this.tabPagePackage.Controls.Add(this.comboBoxPackageType);
            this.tabPagePackage.Controls.Add(this.comboBoxCarrierCode);
            this.tabPagePackage.Controls.Add(this.buttonPrintDate);
            this.tabPagePackage.Controls.Add(this.buttonMailDate);
            this.tabPagePackage.Controls.Add(this.buttonOrderId);
            this.tabPagePackage.Controls.Add(this.comboBoxStatus);
            this.tabPagePackage.Controls.Add(this.comboBoxInsuranceFee);
            this.tabPagePackage.Controls.Add(this.label4);
            this.tabPagePackage.Controls.Add(this.comboBoxInsuredValue);
            this.tabPagePackage.Controls.Add(this.comboBoxCostCode);
            this.tabPagePackage.Controls.Add(this.comboBoxPrintDate);
            this.tabPagePackage.Controls.Add(this.comboBoxMailDate);
            this.tabPagePackage.Controls.Add(this.comboBoxTrackingNumber);
            this.tabPagePackage.Controls.Add(this.comboBoxServiceCode);
            this.tabPagePackage.Controls.Add(this.label8);
            this.tabPagePackage.Controls.Add(this.label7);
            this.tabPagePackage.Controls.Add(this.label3);
            this.tabPagePackage.Controls.Add(this.comboBoxOrderId);
            this.tabPagePackage.Location = new System.Drawing.Point(4, 22);
            this.tabPagePackage.Name = "tabPagePackage";
            this.tabPagePackage.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePackage.Size = new System.Drawing.Size(375, 391);
            this.tabPagePackage.TabIndex = 0;
            this.tabPagePackage.Text = "Package";
            this.tabPagePackage.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(11, 96);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(80, 13);
            this.label10.TabIndex = 11;
            this.label10.Text = "Package Type:";
            this.FormToolTip.SetToolTip(this.label10, "The package type that was used for the order.");
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(11, 72);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(46, 13);
            this.label9.TabIndex = 9;
            this.label9.Text = "Service:";
            this.FormToolTip.SetToolTip(this.label9, "The service used for the order.");
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 45);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 13);
            this.label6.TabIndex = 7;
            this.label6.Text = "Carrier:";
            this.FormToolTip.SetToolTip(this.label6, "The carrier used for the order.");
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(11, 339);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(87, 23);
            this.button3.TabIndex = 29;
            this.button3.Text = "Order Status";
            this.FormToolTip.SetToolTip(this.button3, "The status of the order.");
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.PBOrderStatus_click);
            // 
            // comboBoxShippingAmount
            // 
            this.comboBoxShippingAmount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxShippingAmount.FormattingEnabled = true;
            this.comboBoxShippingAmount.Location = new System.Drawing.Point(124, 231);
            this.comboBoxShippingAmount.Name = "comboBoxShippingAmount";
            this.comboBoxShippingAmount.Size = new System.Drawing.Size(205, 21);
            this.comboBoxShippingAmount.TabIndex = 22;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(11, 234);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(90, 13);
            this.label21.TabIndex = 21;
            this.label21.Text = "Shipping Amount:";
            this.FormToolTip.SetToolTip(this.label21, "The shipping cost of the order.");
            // 
            // comboBoxConfirmationService
            // 
            this.comboBoxConfirmationService.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConfirmationService.FormattingEnabled = true;
            this.comboBoxConfirmationService.Location = new System.Drawing.Point(124, 123);
            this.comboBoxConfirmationService.Name = "comboBoxConfirmationService";
            this.comboBoxConfirmationService.Size = new System.Drawing.Size(205, 21);
            this.comboBoxConfirmationService.TabIndex = 14;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 126);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Confirmation Service:";
            this.FormToolTip.SetToolTip(this.label2, "The type of delivery confirmation that was used for the order.");
            // 
            // comboBoxPackageType
            // 
            this.comboBoxPackageType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPackageType.FormattingEnabled = true;
            this.comboBoxPackageType.Location = new System.Drawing.Point(124, 96);
            this.comboBoxPackageType.Name = "comboBoxPackageType";
            this.comboBoxPackageType.Size = new System.Drawing.Size(205, 21);
            this.comboBoxPackageType.TabIndex = 12;
            // 
            // comboBoxCarrierCode
            // 
            this.comboBoxCarrierCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCarrierCode.FormattingEnabled = true;
            this.comboBoxCarrierCode.Location = new System.Drawing.Point(124, 42);
            this.comboBoxCarrierCode.Name = "comboBoxCarrierCode";
            this.comboBoxCarrierCode.Size = new System.Drawing.Size(205, 21);
            this.comboBoxCarrierCode.TabIndex = 8;
            // 
            // buttonPrintDate
            // 
            this.buttonPrintDate.Location = new System.Drawing.Point(11, 204);
            this.buttonPrintDate.Name = "buttonPrintDate";
            this.buttonPrintDate.Size = new System.Drawing.Size(92, 23);
            this.buttonPrintDate.TabIndex = 19;
            this.buttonPrintDate.Text = "Print Date";
            this.FormToolTip.SetToolTip(this.buttonPrintDate, "The date the label was printed.");
            this.buttonPrintDate.UseVisualStyleBackColor = true;
            this.buttonPrintDate.Click += new System.EventHandler(this.buttonPrintDate_Click);
            // 
            // buttonMailDate
            // 
            this.buttonMailDate.Location = new System.Drawing.Point(11, 177);
            this.buttonMailDate.Name = "buttonMailDate";
            this.buttonMailDate.Size = new System.Drawing.Size(92, 23);
            this.buttonMailDate.TabIndex = 17;
            this.buttonMailDate.Text = "Ship Date";
            this.FormToolTip.SetToolTip(this.buttonMailDate, "The ship date for the order.");
            this.buttonMailDate.UseVisualStyleBackColor = true;
            this.buttonMailDate.Click += new System.EventHandler(this.buttonMailDate_Click);
            // 
            // buttonOrderId
            // 
            this.buttonOrderId.Location = new System.Drawing.Point(11, 15);
            this.buttonOrderId.Name = "buttonOrderId";
            this.buttonOrderId.Size = new System.Drawing.Size(92, 23);
            this.buttonOrderId.TabIndex = 5;
            this.buttonOrderId.Text = "Order #";
            this.FormToolTip.SetToolTip(this.buttonOrderId, "The order number for the order.");
            this.buttonOrderId.UseVisualStyleBackColor = true;
            this.buttonOrderId.Click += new System.EventHandler(this.buttonOrderId_Click);
            // 
            // comboBoxStatus
            // 
            this.comboBoxStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStatus.FormattingEnabled = true;
            this.comboBoxStatus.Location = new System.Drawing.Point(124, 339);
            this.comboBoxStatus.Name = "comboBoxStatus";
            this.comboBoxStatus.Size = new System.Drawing.Size(205, 21);
            this.comboBoxStatus.TabIndex = 30;
            // 
            // comboBoxInsuranceFee
            // 
            this.comboBoxInsuranceFee.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInsuranceFee.FormattingEnabled = true;
            this.comboBoxInsuranceFee.Location = new System.Drawing.Point(124, 312);
            this.comboBoxInsuranceFee.Name = "comboBoxInsuranceFee";
            this.comboBoxInsuranceFee.Size = new System.Drawing.Size(205, 21);
            this.comboBoxInsuranceFee.TabIndex = 28;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 315);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(78, 13);
            this.label4.TabIndex = 27;
            this.label4.Text = "Insurance Fee:";
            this.FormToolTip.SetToolTip(this.label4, "The insurance cost of the order.");
            // 
            // comboBoxInsuredValue
            // 
            this.comboBoxInsuredValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInsuredValue.FormattingEnabled = true;
            this.comboBoxInsuredValue.Location = new System.Drawing.Point(124, 285);
            this.comboBoxInsuredValue.Name = "comboBoxInsuredValue";
            this.comboBoxInsuredValue.Size = new System.Drawing.Size(205, 21);
            this.comboBoxInsuredValue.TabIndex = 26;
            // 
            // comboBoxCostCode
            // 
            this.comboBoxCostCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCostCode.FormattingEnabled = true;
            this.comboBoxCostCode.Location = new System.Drawing.Point(124, 258);
            this.comboBoxCostCode.Name = "comboBoxCostCode";
            this.comboBoxCostCode.Size = new System.Drawing.Size(205, 21);
            this.comboBoxCostCode.TabIndex = 24;
            // 
            // comboBoxPrintDate
            // 
            this.comboBoxPrintDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPrintDate.FormattingEnabled = true;
            this.comboBoxPrintDate.Location = new System.Drawing.Point(124, 204);
            this.comboBoxPrintDate.Name = "comboBoxPrintDate";
            this.comboBoxPrintDate.Size = new System.Drawing.Size(205, 21);
            this.comboBoxPrintDate.TabIndex = 20;
            // 
            // comboBoxMailDate
            // 
            this.comboBoxMailDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMailDate.FormattingEnabled = true;
            this.comboBoxMailDate.Location = new System.Drawing.Point(124, 177);
            this.comboBoxMailDate.Name = "comboBoxMailDate";
            this.comboBoxMailDate.Size = new System.Drawing.Size(205, 21);
            this.comboBoxMailDate.TabIndex = 18;
            // 
            // comboBoxTrackingNumber
            // 
            this.comboBoxTrackingNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTrackingNumber.FormattingEnabled = true;
            this.comboBoxTrackingNumber.Location = new System.Drawing.Point(124, 150);
            this.comboBoxTrackingNumber.Name = "comboBoxTrackingNumber";
            this.comboBoxTrackingNumber.Size = new System.Drawing.Size(205, 21);
            this.comboBoxTrackingNumber.TabIndex = 16;
            // 
            // comboBoxServiceCode
            // 
            this.comboBoxServiceCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxServiceCode.FormattingEnabled = true;
            this.comboBoxServiceCode.Location = new System.Drawing.Point(124, 69);
            this.comboBoxServiceCode.Name = "comboBoxServiceCode";
            this.comboBoxServiceCode.Size = new System.Drawing.Size(205, 21);
            this.comboBoxServiceCode.TabIndex = 10;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(11, 288);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(75, 13);
            this.label8.TabIndex = 25;
            this.label8.Text = "Insured Value:";
            this.FormToolTip.SetToolTip(this.label8, "The amount of insurance purchased for the order.");
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(11, 261);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(99, 13);
            this.label7.TabIndex = 23;
            this.label7.Text = "Insurance Provider:";
            this.FormToolTip.SetToolTip(this.label7, "The insurance provider that was used for the order.");
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 153);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "Tracking Number:";
            this.FormToolTip.SetToolTip(this.label3, "The tracking number for the order.");
            // 
            // comboBoxOrderId
            // 
            this.comboBoxOrderId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOrderId.DropDownWidth = 160;
            this.comboBoxOrderId.FormattingEnabled = true;
            this.comboBoxOrderId.Location = new System.Drawing.Point(124, 15);
            this.comboBoxOrderId.Name = "comboBoxOrderId";
            this.comboBoxOrderId.Size = new System.Drawing.Size(205, 21);
            this.comboBoxOrderId.TabIndex = 6;
            // 
            // tabPageRecipient
            // 
            this.tabPageRecipient.Controls.Add(this.comboBoxAddress3);
            this.tabPageRecipient.Controls.Add(this.label18);
            this.tabPageRecipient.Controls.Add(this.label5);
            this.tabPageRecipient.Controls.Add(this.comboBoxPhone);
            this.tabPageRecipient.Controls.Add(this.comboBoxCountry);
            this.tabPageRecipient.Controls.Add(this.comboBoxZIP);
            this.tabPageRecipient.Controls.Add(this.comboBoxState);
            this.tabPageRecipient.Controls.Add(this.comboBoxCity);
            this.tabPageRecipient.Controls.Add(this.comboBoxAddress2);
            this.tabPageRecipient.Controls.Add(this.comboBoxAddress1);
            this.tabPageRecipient.Controls.Add(this.comboBoxCompany);
            this.tabPageRecipient.Controls.Add(this.comboBoxFullName);
            this.tabPageRecipient.Controls.Add(this.label19);
            this.tabPageRecipient.Controls.Add(this.label17);
            this.tabPageRecipient.Controls.Add(this.label16);
            this.tabPageRecipient.Controls.Add(this.label15);
            this.tabPageRecipient.Controls.Add(this.label14);
            this.tabPageRecipient.Controls.Add(this.label13);
            this.tabPageRecipient.Controls.Add(this.label12);
            this.tabPageRecipient.Controls.Add(this.label11);
            this.tabPageRecipient.Location = new System.Drawing.Point(4, 22);
            this.tabPageRecipient.Name = "tabPageRecipient";
            this.tabPageRecipient.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageRecipient.Size = new System.Drawing.Size(375, 391);
            this.tabPageRecipient.TabIndex = 1;
            this.tabPageRecipient.Text = "Recipient";
            this.tabPageRecipient.UseVisualStyleBackColor = true;
            // 
            // comboBoxAddress3
            // 
            this.comboBoxAddress3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAddress3.FormattingEnabled = true;
            this.comboBoxAddress3.Location = new System.Drawing.Point(124, 117);
            this.comboBoxAddress3.Name = "comboBoxAddress3";
            this.comboBoxAddress3.Size = new System.Drawing.Size(205, 21);
            this.comboBoxAddress3.TabIndex = 40;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(26, 120);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(57, 13);
            this.label18.TabIndex = 39;
            this.label18.Text = "Address 3:";
            this.FormToolTip.SetToolTip(this.label18, "The third line of the recipient’s address.");
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(26, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(57, 13);
            this.label5.TabIndex = 31;
            this.label5.Text = "Full Name:";
            this.FormToolTip.SetToolTip(this.label5, "The recipient’s name.");
            // 
            // comboBoxPhone
            // 
            this.comboBoxPhone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPhone.FormattingEnabled = true;
            this.comboBoxPhone.Location = new System.Drawing.Point(124, 242);
            this.comboBoxPhone.Name = "comboBoxPhone";
            this.comboBoxPhone.Size = new System.Drawing.Size(205, 21);
            this.comboBoxPhone.TabIndex = 50;
            // 
            // comboBoxCountry
            // 
            this.comboBoxCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCountry.FormattingEnabled = true;
            this.comboBoxCountry.Location = new System.Drawing.Point(124, 217);
            this.comboBoxCountry.Name = "comboBoxCountry";
            this.comboBoxCountry.Size = new System.Drawing.Size(205, 21);
            this.comboBoxCountry.TabIndex = 48;
            // 
            // comboBoxZIP
            // 
            this.comboBoxZIP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxZIP.FormattingEnabled = true;
            this.comboBoxZIP.Location = new System.Drawing.Point(124, 192);
            this.comboBoxZIP.Name = "comboBoxZIP";
            this.comboBoxZIP.Size = new System.Drawing.Size(205, 21);
            this.comboBoxZIP.TabIndex = 46;
            // 
            // comboBoxState
            // 
            this.comboBoxState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxState.FormattingEnabled = true;
            this.comboBoxState.Location = new System.Drawing.Point(124, 167);
            this.comboBoxState.Name = "comboBoxState";
            this.comboBoxState.Size = new System.Drawing.Size(205, 21);
            this.comboBoxState.TabIndex = 44;
            // 
            // comboBoxCity
            // 
            this.comboBoxCity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCity.FormattingEnabled = true;
            this.comboBoxCity.Location = new System.Drawing.Point(124, 142);
            this.comboBoxCity.Name = "comboBoxCity";
            this.comboBoxCity.Size = new System.Drawing.Size(205, 21);
            this.comboBoxCity.TabIndex = 42;
            // 
            // comboBoxAddress2
            // 
            this.comboBoxAddress2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAddress2.FormattingEnabled = true;
            this.comboBoxAddress2.Location = new System.Drawing.Point(124, 92);
            this.comboBoxAddress2.Name = "comboBoxAddress2";
            this.comboBoxAddress2.Size = new System.Drawing.Size(205, 21);
            this.comboBoxAddress2.TabIndex = 38;
            // 
            // comboBoxAddress1
            // 
            this.comboBoxAddress1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAddress1.FormattingEnabled = true;
            this.comboBoxAddress1.Location = new System.Drawing.Point(124, 67);
            this.comboBoxAddress1.Name = "comboBoxAddress1";
            this.comboBoxAddress1.Size = new System.Drawing.Size(205, 21);
            this.comboBoxAddress1.TabIndex = 36;
            // 
            // comboBoxCompany
            // 
            this.comboBoxCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCompany.FormattingEnabled = true;
            this.comboBoxCompany.Location = new System.Drawing.Point(124, 42);
            this.comboBoxCompany.Name = "comboBoxCompany";
            this.comboBoxCompany.Size = new System.Drawing.Size(205, 21);
            this.comboBoxCompany.TabIndex = 34;
            // 
            // comboBoxFullName
            // 
            this.comboBoxFullName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFullName.FormattingEnabled = true;
            this.comboBoxFullName.Location = new System.Drawing.Point(124, 17);
            this.comboBoxFullName.Name = "comboBoxFullName";
            this.comboBoxFullName.Size = new System.Drawing.Size(205, 21);
            this.comboBoxFullName.TabIndex = 32;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(26, 245);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(41, 13);
            this.label19.TabIndex = 49;
            this.label19.Text = "Phone:";
            this.FormToolTip.SetToolTip(this.label19, "The recipient’s phone number.");
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(26, 220);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(46, 13);
            this.label17.TabIndex = 47;
            this.label17.Text = "Country:";
            this.FormToolTip.SetToolTip(this.label17, "The recipient’s country.");
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(26, 195);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(95, 13);
            this.label16.TabIndex = 45;
            this.label16.Text = "ZIP / Postal Code:";
            this.FormToolTip.SetToolTip(this.label16, "The recipient’s ZIP or postal code.");
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(26, 170);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(35, 13);
            this.label15.TabIndex = 43;
            this.label15.Text = "State:";
            this.FormToolTip.SetToolTip(this.label15, "The recipient’s state.");
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(26, 145);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(27, 13);
            this.label14.TabIndex = 41;
            this.label14.Text = "City:";
            this.FormToolTip.SetToolTip(this.label14, "The recipient’s city.");
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(26, 99);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(57, 13);
            this.label13.TabIndex = 37;
            this.label13.Text = "Address 2:";
            this.FormToolTip.SetToolTip(this.label13, "The second line of the recipient’s address.");
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(26, 74);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(57, 13);
            this.label12.TabIndex = 35;
            this.label12.Text = "Address 1:";
            this.FormToolTip.SetToolTip(this.label12, "The first line of the recipient’s address.");
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(26, 49);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(54, 13);
            this.label11.TabIndex = 33;
            this.label11.Text = "Company:";
            this.FormToolTip.SetToolTip(this.label11, "The recipient’s company name.");
            // 
            // comboBoxDbTables
            // 
            this.comboBoxDbTables.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDbTables.FormattingEnabled = true;
            this.comboBoxDbTables.Location = new System.Drawing.Point(110, 65);
            this.comboBoxDbTables.Name = "comboBoxDbTables";
            this.comboBoxDbTables.Size = new System.Drawing.Size(229, 21);
            this.comboBoxDbTables.TabIndex = 1;
            this.comboBoxDbTables.SelectedIndexChanged += new System.EventHandler(this.comboBoxDbTables_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Database Table:";
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(3, 2);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(370, 27);
            this.textBox1.TabIndex = 0;
            this.textBox1.TabStop = false;
            this.textBox1.Text = "Use the tabs to select targets for postback data.  Note: for CSV files,\r\npostbacks can only append a new record and not update a record.";
            // 
            // textBoxNote1
            // 
            this.textBoxNote1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxNote1.Location = new System.Drawing.Point(3, 33);
            this.textBoxNote1.Multiline = true;
            this.textBoxNote1.Name = "textBoxNote1";
            this.textBoxNote1.ReadOnly = true;
            this.textBoxNote1.Size = new System.Drawing.Size(370, 27);
            this.textBoxNote1.TabIndex = 5;
            this.textBoxNote1.Text = "Note: Database \"views\" are not allowed for postback and have been omitted from the table list.";
            // 
            // PostbackFormPaneSS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 695);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "PostbackFormPaneSS";
            this.Text = "Postback Field Mapping";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabControlMapping.ResumeLayout(false);
            this.tabPagePackage.ResumeLayout(false);
            this.tabPagePackage.PerformLayout();
            this.tabPageRecipient.ResumeLayout(false);
            this.tabPageRecipient.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ComboBox comboBoxDbTables;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabControl tabControlMapping;
        private System.Windows.Forms.TabPage tabPagePackage;
        private System.Windows.Forms.ComboBox comboBoxOrderId;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBoxInsuredValue;
        private System.Windows.Forms.ComboBox comboBoxCostCode;
        private System.Windows.Forms.ComboBox comboBoxPrintDate;
        private System.Windows.Forms.ComboBox comboBoxMailDate;
        private System.Windows.Forms.ComboBox comboBoxTrackingNumber;
        private System.Windows.Forms.ComboBox comboBoxServiceCode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBoxStatus;
        private System.Windows.Forms.ComboBox comboBoxInsuranceFee;
        private System.Windows.Forms.Button buttonOrderId;
        private System.Windows.Forms.Button buttonPrintDate;
        private System.Windows.Forms.Button buttonMailDate;
        private System.Windows.Forms.TextBox textBoxNote1;
        private System.Windows.Forms.ComboBox comboBoxCarrierCode;
        private System.Windows.Forms.ComboBox comboBoxPackageType;
        private System.Windows.Forms.ComboBox comboBoxConfirmationService;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxShippingAmount;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TabPage tabPageRecipient;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBoxPhone;
        private System.Windows.Forms.ComboBox comboBoxCountry;
        private System.Windows.Forms.ComboBox comboBoxZIP;
        private System.Windows.Forms.ComboBox comboBoxState;
        private System.Windows.Forms.ComboBox comboBoxCity;
        private System.Windows.Forms.ComboBox comboBoxAddress2;
        private System.Windows.Forms.ComboBox comboBoxAddress1;
        private System.Windows.Forms.ComboBox comboBoxCompany;
        private System.Windows.Forms.ComboBox comboBoxFullName;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox comboBoxAddress3;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ToolTip FormToolTip;
    }
}
