/*
 * A modal dialog that edits a ShipMethod's rules for three destinations: domestic, international
 * and military. Each destination's rule combo, day count, day label, option combo and caption are
 * bundled in a DestinationControls tied to the matching part of the ship method. The constructor
 * builds the controls, creates the three bundles and loads them; showing the form refreshes their
 * status. Save writes the bundles back into the same ShipMethod object and closes with OK. The
 * edit and add subclasses differ only in where the ship method comes from and which help topic
 * opens.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using SmuiOrig;

namespace DbApi.WizardUI
{
  /// <summary>
  /// Edits an existing ship method, with adding set to false.
  /// </summary>
  class SimpleEditShipMethodForm : SimpleShipMethodForm
  {
    internal SimpleEditShipMethodForm(Profiles.Profile profile, ShipMethod shipMethod)
      : base(profile, shipMethod, false)
    {
    }
  }

  class SimpleAddShipMethodForm : SimpleShipMethodForm
  {
    /// <summary>
    /// Starts from a new ShipMethod built from the name, with adding set to true.
    /// </summary>
    internal SimpleAddShipMethodForm(Profiles.Profile profile, string shipMethodName)
      : base(profile, new ShipMethod(shipMethodName), true)
    {
    }
  }

  class SimpleShipMethodForm : Form
  {
    // ======================================================================
    // constructors
    // ======================================================================

    protected SimpleShipMethodForm(Profiles.Profile profile, ShipMethod shipMethod, bool adding)
    {
      // Must run first, because the bundles below take the controls it creates, and those controls
      // are null before it runs.
      this.InitializeComponent();

      this.profile = profile;
      this.shipMethod = shipMethod;
      this.adding = adding;

      this.domestic = new DestinationControls(
        shipMethod.Domestic,
        this.comboDomesticRule,
        this.numericDomesticDays,
        this.labelDomesticDays,
        this.comboDomesticOption,
        this.richTextBoxDomestic,
        "");

      this.international = new DestinationControls(
        shipMethod.International,
        this.comboInternationalRule,
        this.numericInternationalDays,
        this.labelInternationalDays,
        this.comboInternationalOption,
        this.richTextBoxInternational,
        "");

      this.military = new DestinationControls(
        shipMethod.Military,
        this.comboMilitaryRule,
        this.numericMilitaryDays,
        this.labelMilitaryDays,
        this.comboMilitaryOption,
        this.richTextBoxMilitary,
        "");

      // Runs only after all three bundles exist, since it loads each one.
      this.LoadFromShipMethod();
      // Gives the domestic option combo the first focus.
      this.comboDomesticOption.Select();
    }

    // ======================================================================
    // methods
    // ======================================================================

    internal ShipMethod ShipMethod
    {
      // The object given to the constructor; Save changes it in place, so the caller reads it
      // after an OK result.
      get { return this.shipMethod; }
    }

    // ----------------------------------------------------------------------
    // data load and save
    // ----------------------------------------------------------------------

    private void LoadFromShipMethod()
    {
      // set the window title
      if (String.IsNullOrEmpty(this.shipMethod.Name))
      {
        // Used when the name is null or empty, so the title never ends in a bare separator.
        this.Text = "Edit Ship Method Rules";
      }
      else
      {
        this.Text = "Edit Ship Method Rules - " + this.shipMethod.Name;
      }

      // Loading also replaces the designer's placeholder title set in InitializeComponent.
      this.domestic.Load(this.shipMethod.Domestic);
      this.international.Load(this.shipMethod.International);
      this.military.Load(this.shipMethod.Military);
    }

    private void SaveToShipMethod()
    {
      // Only the Save button calls this, which writes each bundle's control values into its
      // matching part of the ship method.
      this.domestic.Save(this.shipMethod.Domestic);
      this.international.Save(this.shipMethod.International);
      this.military.Save(this.shipMethod.Military);
    }

    /// <summary>
    /// Refreshes each bundle, then always enables Save.
    /// </summary>
    private void UpdateStatus()
    {
      this.domestic.UpdateStatus();
      this.international.UpdateStatus();
      this.military.UpdateStatus();

      this.buttonSave.Enabled = true;
    }

    // ======================================================================
    // event handlers
    // ======================================================================

    private void buttonSave_Click(object sender, EventArgs e)
    {
      // The ship method is written before the OK result is set, so a caller that sees OK also sees
      // the saved values.
      this.SaveToShipMethod();
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    /// <summary>
    /// Closing comes from the button's DialogResult of Cancel and from the form's CancelButton, not
    /// from this handler.
    /// </summary>
    private void buttonCancel_Click(object sender, EventArgs e)
    {
    }

    private void buttonHelp_Click(object sender, EventArgs e)
    {
      // The adding flag decides whether the add or the edit help topic opens.
      if (this.adding)
      {
        SmuiOrig.SmuiApi.LaunchRntUrl(res.WLS("RNT_ADD_SHIP_METHOD"));
      }
      else
      {
        SmuiOrig.SmuiApi.LaunchRntUrl(res.WLS("RNT_EDIT_SHIP_METHOD"));
      }
    }

    // ----------------------------------------------------------------------
    // form event handlers
    // ----------------------------------------------------------------------

    private void SimpleEditShipMethod_Shown(object sender, EventArgs e)
    {
      // Runs on the Shown event, after the form is on screen.
      this.UpdateStatus();
    }
    /// <summary>
    /// Designer layout: three 604 by 28 panels at y 31, 66 and 100, each with its controls at the
    /// same x offsets; Enter maps to Save and Esc to Cancel.
    /// </summary>
    private void InitializeComponent()
    {
      this.buttonSave = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.buttonHelp = new System.Windows.Forms.Button();
      this.labelApplyRules = new System.Windows.Forms.Label();
      this.comboDomesticRule = new System.Windows.Forms.ComboBox();
      this.comboDomesticOption = new System.Windows.Forms.ComboBox();
      this.numericDomesticDays = new System.Windows.Forms.NumericUpDown();
      this.labelDomesticDays = new System.Windows.Forms.Label();
      this.panelDomestic = new System.Windows.Forms.Panel();
      this.richTextBoxDomestic = new System.Windows.Forms.RichTextBox();
      this.panelInternational = new System.Windows.Forms.Panel();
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
      ((System.ComponentModel.ISupportInitialize)(this.numericDomesticDays)).BeginInit();
      this.panelDomestic.SuspendLayout();
      this.panelInternational.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericInternationalDays)).BeginInit();
      this.panelMilitary.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericMilitaryDays)).BeginInit();
      this.SuspendLayout();
      // 
      // buttonSave
      // 
      this.buttonSave.Location = new System.Drawing.Point(425, 134);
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
      this.buttonCancel.Location = new System.Drawing.Point(506, 134);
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
      this.buttonHelp.Location = new System.Drawing.Point(587, 134);
      this.buttonHelp.Name = "buttonHelp";
      this.buttonHelp.Size = new System.Drawing.Size(29, 23);
      this.buttonHelp.TabIndex = 6;
      this.buttonHelp.UseVisualStyleBackColor = true;
      this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
      // 
      // labelApplyRules
      // 
      this.labelApplyRules.AutoSize = true;
      this.labelApplyRules.Location = new System.Drawing.Point(12, 9);
      this.labelApplyRules.Name = "labelApplyRules";
      this.labelApplyRules.Size = new System.Drawing.Size(476, 13);
      this.labelApplyRules.TabIndex = 2;
      this.labelApplyRules.Text = "Set rules for each destination and we will automatically select the best mail cla" +
    "ss for all future orders.";
      // 
      // comboDomesticRule
      // 
      this.comboDomesticRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboDomesticRule.FormattingEnabled = true;
      this.comboDomesticRule.Location = new System.Drawing.Point(98, 0);
      this.comboDomesticRule.Name = "comboDomesticRule";
      this.comboDomesticRule.Size = new System.Drawing.Size(245, 21);
      this.comboDomesticRule.TabIndex = 1;
      // 
      // comboDomesticOption
      // 
      this.comboDomesticOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboDomesticOption.FormattingEnabled = true;
      this.comboDomesticOption.Location = new System.Drawing.Point(429, 0);
      this.comboDomesticOption.Name = "comboDomesticOption";
      this.comboDomesticOption.Size = new System.Drawing.Size(171, 21);
      this.comboDomesticOption.TabIndex = 4;
      // 
      // numericDomesticDays
      // 
      this.numericDomesticDays.Location = new System.Drawing.Point(351, 0);
      this.numericDomesticDays.Name = "numericDomesticDays";
      this.numericDomesticDays.Size = new System.Drawing.Size(41, 20);
      this.numericDomesticDays.TabIndex = 2;
      // 
      // labelDomesticDays
      // 
      this.labelDomesticDays.AutoSize = true;
      this.labelDomesticDays.Location = new System.Drawing.Point(392, 3);
      this.labelDomesticDays.Name = "labelDomesticDays";
      this.labelDomesticDays.Size = new System.Drawing.Size(35, 13);
      this.labelDomesticDays.TabIndex = 3;
      this.labelDomesticDays.Text = "day(s)";
      // 
      // panelDomestic
      // 
      this.panelDomestic.Controls.Add(this.richTextBoxDomestic);
      this.panelDomestic.Controls.Add(this.comboDomesticRule);
      this.panelDomestic.Controls.Add(this.numericDomesticDays);
      this.panelDomestic.Controls.Add(this.labelDomesticDays);
      this.panelDomestic.Controls.Add(this.comboDomesticOption);
      this.panelDomestic.Location = new System.Drawing.Point(12, 31);
      this.panelDomestic.Name = "panelDomestic";
      this.panelDomestic.Size = new System.Drawing.Size(604, 28);
      this.panelDomestic.TabIndex = 1;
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
      this.richTextBoxDomestic.Size = new System.Drawing.Size(91, 21);
      this.richTextBoxDomestic.TabIndex = 5;
      this.richTextBoxDomestic.TabStop = false;
      this.richTextBoxDomestic.Text = "Domestic";
      this.richTextBoxDomestic.WordWrap = false;
      // 
      // panelInternational
      // 
      this.panelInternational.Controls.Add(this.richTextBoxInternational);
      this.panelInternational.Controls.Add(this.comboInternationalRule);
      this.panelInternational.Controls.Add(this.numericInternationalDays);
      this.panelInternational.Controls.Add(this.labelInternationalDays);
      this.panelInternational.Controls.Add(this.comboInternationalOption);
      this.panelInternational.Location = new System.Drawing.Point(12, 66);
      this.panelInternational.Name = "panelInternational";
      this.panelInternational.Size = new System.Drawing.Size(604, 28);
      this.panelInternational.TabIndex = 2;
      // 
      // richTextBoxInternational
      // 
      this.richTextBoxInternational.BackColor = System.Drawing.SystemColors.Control;
      this.richTextBoxInternational.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.richTextBoxInternational.Location = new System.Drawing.Point(3, 2);
      this.richTextBoxInternational.Multiline = false;
      this.richTextBoxInternational.Name = "richTextBoxInternational";
      this.richTextBoxInternational.ReadOnly = true;
      this.richTextBoxInternational.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
      this.richTextBoxInternational.Size = new System.Drawing.Size(91, 21);
      this.richTextBoxInternational.TabIndex = 6;
      this.richTextBoxInternational.TabStop = false;
      this.richTextBoxInternational.Text = "International";
      this.richTextBoxInternational.WordWrap = false;
      // 
      // comboInternationalRule
      // 
      this.comboInternationalRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboInternationalRule.FormattingEnabled = true;
      this.comboInternationalRule.Location = new System.Drawing.Point(98, 0);
      this.comboInternationalRule.Name = "comboInternationalRule";
      this.comboInternationalRule.Size = new System.Drawing.Size(245, 21);
      this.comboInternationalRule.TabIndex = 1;
      // 
      // numericInternationalDays
      // 
      this.numericInternationalDays.Location = new System.Drawing.Point(351, 0);
      this.numericInternationalDays.Name = "numericInternationalDays";
      this.numericInternationalDays.Size = new System.Drawing.Size(41, 20);
      this.numericInternationalDays.TabIndex = 2;
      // 
      // labelInternationalDays
      // 
      this.labelInternationalDays.AutoSize = true;
      this.labelInternationalDays.Location = new System.Drawing.Point(392, 0);
      this.labelInternationalDays.Name = "labelInternationalDays";
      this.labelInternationalDays.Size = new System.Drawing.Size(35, 13);
      this.labelInternationalDays.TabIndex = 3;
      this.labelInternationalDays.Text = "day(s)";
      // 
      // comboInternationalOption
      // 
      this.comboInternationalOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboInternationalOption.FormattingEnabled = true;
      this.comboInternationalOption.Location = new System.Drawing.Point(429, 0);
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
      this.panelMilitary.Location = new System.Drawing.Point(12, 100);
      this.panelMilitary.Name = "panelMilitary";
      this.panelMilitary.Size = new System.Drawing.Size(604, 28);
      this.panelMilitary.TabIndex = 3;
      // 
      // richTextBoxMilitary
      // 
      this.richTextBoxMilitary.BackColor = System.Drawing.SystemColors.Control;
      this.richTextBoxMilitary.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.richTextBoxMilitary.Location = new System.Drawing.Point(3, 4);
      this.richTextBoxMilitary.Multiline = false;
      this.richTextBoxMilitary.Name = "richTextBoxMilitary";
      this.richTextBoxMilitary.ReadOnly = true;
      this.richTextBoxMilitary.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
      this.richTextBoxMilitary.Size = new System.Drawing.Size(91, 21);
      this.richTextBoxMilitary.TabIndex = 7;
      this.richTextBoxMilitary.TabStop = false;
      this.richTextBoxMilitary.Text = "Military";
      this.richTextBoxMilitary.WordWrap = false;
      // 
      // comboMilitaryRule
      // 
      this.comboMilitaryRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboMilitaryRule.FormattingEnabled = true;
      this.comboMilitaryRule.Location = new System.Drawing.Point(98, 1);
      this.comboMilitaryRule.Name = "comboMilitaryRule";
      this.comboMilitaryRule.Size = new System.Drawing.Size(245, 21);
      this.comboMilitaryRule.TabIndex = 1;
      // 
      // numericMilitaryDays
      // 
      this.numericMilitaryDays.Location = new System.Drawing.Point(351, 2);
      this.numericMilitaryDays.Name = "numericMilitaryDays";
      this.numericMilitaryDays.Size = new System.Drawing.Size(41, 20);
      this.numericMilitaryDays.TabIndex = 2;
      // 
      // labelMilitaryDays
      // 
      this.labelMilitaryDays.AutoSize = true;
      this.labelMilitaryDays.Location = new System.Drawing.Point(392, 5);
      this.labelMilitaryDays.Name = "labelMilitaryDays";
      this.labelMilitaryDays.Size = new System.Drawing.Size(35, 13);
      this.labelMilitaryDays.TabIndex = 3;
      this.labelMilitaryDays.Text = "day(s)";
      // 
      // comboMilitaryOption
      // 
      this.comboMilitaryOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboMilitaryOption.FormattingEnabled = true;
      this.comboMilitaryOption.Location = new System.Drawing.Point(429, 1);
      this.comboMilitaryOption.Name = "comboMilitaryOption";
      this.comboMilitaryOption.Size = new System.Drawing.Size(171, 21);
      this.comboMilitaryOption.TabIndex = 4;
      // 
      // SimpleShipMethodForm
      // 
      this.AcceptButton = this.buttonSave;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(628, 168);
      this.Controls.Add(this.labelApplyRules);
      this.Controls.Add(this.panelMilitary);
      this.Controls.Add(this.panelInternational);
      this.Controls.Add(this.panelDomestic);
      this.Controls.Add(this.buttonHelp);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonSave);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SimpleShipMethodForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Edit Ship Method - <name>";
      this.Shown += new System.EventHandler(this.SimpleEditShipMethod_Shown);
      ((System.ComponentModel.ISupportInitialize)(this.numericDomesticDays)).EndInit();
      this.panelDomestic.ResumeLayout(false);
      this.panelDomestic.PerformLayout();
      this.panelInternational.ResumeLayout(false);
      this.panelInternational.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericInternationalDays)).EndInit();
      this.panelMilitary.ResumeLayout(false);
      this.panelMilitary.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericMilitaryDays)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    // ======================================================================
    // private members
    // ======================================================================

    private DbApi.Profiles.Profile profile;
    private ShipMethod shipMethod;
    /// <summary>
    /// One bundle per destination, each tied to its own row of controls.
    /// </summary>
    private DestinationControls domestic;
    private DestinationControls international;
    private DestinationControls military;
    /// <summary>
    /// Used only to choose the help topic.
    /// </summary>
    private bool adding;

    // ======================================================================
    // designer support
    // ======================================================================

    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Disposes the components container when it exists, then lets the base class dispose the form
    /// and its controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    // Controls
    private System.Windows.Forms.Button buttonSave;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonHelp;
    private System.Windows.Forms.Label labelApplyRules;
    private System.Windows.Forms.ComboBox comboDomesticRule;
    private System.Windows.Forms.ComboBox comboDomesticOption;
    private System.Windows.Forms.NumericUpDown numericDomesticDays;
    private System.Windows.Forms.Label labelDomesticDays;
    private System.Windows.Forms.Panel panelDomestic;
    private System.Windows.Forms.Panel panelInternational;
    private System.Windows.Forms.ComboBox comboInternationalRule;
    private System.Windows.Forms.NumericUpDown numericInternationalDays;
    private System.Windows.Forms.Label labelInternationalDays;
    private System.Windows.Forms.ComboBox comboInternationalOption;
    private System.Windows.Forms.Panel panelMilitary;
    private System.Windows.Forms.ComboBox comboMilitaryRule;
    private System.Windows.Forms.NumericUpDown numericMilitaryDays;
    private System.Windows.Forms.Label labelMilitaryDays;
    private System.Windows.Forms.ComboBox comboMilitaryOption;
    private System.Windows.Forms.RichTextBox richTextBoxDomestic;
    private System.Windows.Forms.RichTextBox richTextBoxInternational;
    private System.Windows.Forms.RichTextBox richTextBoxMilitary;
  }
}
