/*
 * Dialog that edits one shipping method's name and its domestic, international and military rules.
 * The constructor wraps each destination's controls in a DestinationControls helper and copies the
 * method's values into them. Save checks the name, writes the trimmed name and each destination
 * back into the same ShipMethod object, and closes with OK. The caller reads the result through
 * the ShipMethod property. UpdateStatus runs on name edits and when the form is shown; it
 * refreshes each destination's controls and enables Save only for a non-blank name.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DbApi.Profiles;

namespace DbApi.WizardUI
{
   internal partial class ShipMethodForm : Form
   {
      private Profile profile;
      private ShipMethod shipMethod;

      private DestinationControls domestic;
      private DestinationControls international;
      private DestinationControls military;

      private IsNameValidDelegate isNameValid;

      private bool adding;

      /// <summary>
      /// InitializeComponent must run first, because the helpers receive the controls it creates.
      /// The helpers must exist before LoadFromShipMethod, because setting the name text raises
      /// TextChanged, which calls UpdateStatus on all three.
      /// </summary>
      protected ShipMethodForm(Profile profile, ShipMethod shipMethod, bool adding)
      {
         InitializeComponent();

         this.profile = profile;
         this.shipMethod = shipMethod;

         // Taken once from the profile; a null value turns off the duplicate-name check in
         // buttonSave_Click.
         isNameValid = profile.ShipMethodData.IsNameValid;

         this.adding = adding;

         this.domestic = new DestinationControls(shipMethod.Domestic,
                                                 comboDomesticRule, numericDomesticDays,
                                                 labelDomesticDays, comboDomesticOption,
                                                 richTextBoxDomestic, "Domestic");

         this.international = new DestinationControls(shipMethod.International,
                                                      comboInternationalRule, numericInternationalDays,
                                                      labelInternationalDays, comboInternationalOption,
                                                      richTextBoxInternational, "International");

         this.military = new DestinationControls(shipMethod.Military,
                                                 comboMilitaryRule, numericMilitaryDays,
                                                 labelMilitaryDays, comboMilitaryOption,
                                                 richTextBoxMilitary, "Military");

         if (adding)
         {
            this.Text = "Add Shipping Method";
            labelApplyRules.Text = "Apply these rules when suggesting the best service...";
         }
         else
         {
            this.Text = "Edit Shipping Method";
            labelApplyRules.Text = "Apply these rules...";
         }

         LoadFromShipMethod();

         textBoxMethodName.Select();
      }

      internal ShipMethod ShipMethod
      {
         get
         {
            return shipMethod;
         }
      }

      /// <summary>
      /// In add mode the name starts as "Untitled" and is selected so typing replaces it; in edit
      /// mode the stored name is shown trimmed.
      /// </summary>
      private void LoadFromShipMethod()
      {
         if (adding)
         {
            textBoxMethodName.Text = "Untitled";
            textBoxMethodName.SelectAll();
         }
         else
            textBoxMethodName.Text = shipMethod.Name.Trim();

         domestic.Load(shipMethod.Domestic);
         international.Load(shipMethod.International);
         military.Load(shipMethod.Military);
      }

      /// <summary>
      /// Writes into the ShipMethod passed to the constructor, and this form writes to it only
      /// here, after Save passes the name check.
      /// </summary>
      private void SaveToShipMethod()
      {
         shipMethod.Name = textBoxMethodName.Text.Trim();

         domestic.Save(shipMethod.Domestic);
         international.Save(shipMethod.International);
         military.Save(shipMethod.Military);
      }

      private void UpdateStatus()
      {
         domestic.UpdateStatus();
         international.UpdateStatus();
         military.UpdateStatus();

         // A name of only spaces counts as empty, matching the trim applied when saving.
         buttonSave.Enabled = textBoxMethodName.Text.Trim().Length > 0;
      }

      private void buttonSave_Click(object sender, EventArgs e)
      {
         // The validator is consulted only when HasName does not match the typed text. A false
         // result keeps the dialog open and returns focus to the name box.
         if (!shipMethod.HasName(textBoxMethodName.Text) && isNameValid != null)
         {
            string reason = "Not a valid Shipping Method name";
            if (!isNameValid(textBoxMethodName.Text, ref reason))
            {
               MessageBox.Show("A Ship Method with this name already exists. Please provide a new name.",
                               "Duplicate Ship Method",
                               MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
               textBoxMethodName.Select();
               return;
            }
         }

         SaveToShipMethod();

         this.DialogResult = DialogResult.OK;
         this.Close();
      }

      /// <summary>
      /// The dialog closes with Cancel through the button's DialogResult setting, so this handler
      /// needs no code.
      /// </summary>
      private void buttonCancel_Click(object sender, EventArgs e)
      {
      }

      private void buttonHelp_Click(object sender, EventArgs e)
      {
         if (adding)
            SmuiOrig.SmuiApi.LaunchRntUrl(res.WLS("RNT_ADD_SHIP_METHOD"));
         else
            SmuiOrig.SmuiApi.LaunchRntUrl(res.WLS("RNT_EDIT_SHIP_METHOD"));
      }

      private void textBoxMethodName_TextChanged(object sender, EventArgs e)
      {
         UpdateStatus();
      }

      private void comboDomesticRule_SelectedIndexChanged(object sender, EventArgs e)
      {
      }

      private void comboInternationalRule_SelectedIndexChanged(object sender, EventArgs e)
      {
      }

      private void comboMilitaryRule_SelectedIndexChanged(object sender, EventArgs e)
      {
      }

      /// <summary>
      /// Runs UpdateStatus once the form is visible, so the Save button matches the loaded name.
      /// </summary>
      private void EditShipMethod_Shown(object sender, EventArgs e)
      {
         UpdateStatus();
      }
   }
}
