#region --- File Commentary ---

// PURPOSE AND CONTENTS:
//	This module contains the wizard pane that specifies options that are
//	applied on a per profile basis.  This pane is used by wizards that
//	add / edit a profile.

#endregion --- File Commentary ---

#region --- Namespace Imports ---

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using DbApi.Profiles;
using SmuiOrig;
using DbApi.DataProviders.Odbc;
using DbApi.DataProviders.WebStores;
using DbApi.SSBatchSeverInterface;
using DbApi.UI.WizardPanes;
using DbApi.WizardUI;

#endregion --- Namespace Imports ---

namespace DbApi.UI.WizardPanes
{
	/// <summary>
	/// This wizard pane contains the misc per profile settings
	/// </summary>
	public class ProfileOptions : WizardPane
	{
		/// <summary>
		/// Tooltips raised by the hover handlers stay up for this many milliseconds (5000, i.e.
		/// five seconds) before ToolTip.Show hides them.
		/// </summary>
		private const int toolTipDuration = 5000;
		/// <summary>
		/// Hint-mode text, colour and font are applied to the packing slip message box only while
		/// packingSlipHintMode is true; SavePackingSlipTab writes an empty message in that state so
		/// the hint text never reaches the profile.
		/// </summary>
		private const string packingSlipHintMessage = "Optional (Batch window feature only)";
		private const FontStyle packingSlipHintFontStyle = FontStyle.Italic;

		/// <summary>
		/// These caps feed both the text boxes' MaxLength (in LoadPackingSlipTab) and the
		/// remaining-character labels, so changing one here changes both the limit and the count
		/// shown.
		/// </summary>
		private const int packingSlipMaxCompanyNameLength = 40;
		private const int packingSlipMaxMessageLength = 160;
		/// <summary>
		/// True when the profile's provider is a WebStoreProviderV2; it controls the profile-name
		/// row, the Reconnect button, the General tab layout shift and the store rename in
		/// SaveToProfile.
		/// </summary>
		private bool isV2Dialog = false;
		/// <summary>
		/// Gates whether a UPS entry is offered in the return-label combo; LoadGeneralTab reads it
		/// while filling the list.
		/// </summary>
		private bool allowUPSReturns = false;
		
		/// <summary>
		/// Both flags are set in LoadGeneralTab and read by UpdateFormStatus, which shows and
		/// enables the matching label and checkbox pairs from them.
		/// </summary>
		private bool optionPostbackCheckboxEnabled = false;
		private bool optionEmailNotificationEnabled = false;

		/// <summary>
		/// The return-address graphic settings are held here rather than in controls, because they
		/// are edited through a separate dialog; they reach the profile only in SaveGeneralTab.
		/// </summary>
		private string returnAddressGraphicPath;
		private bool useReturnAddressGraphic;
		/// <summary>
		/// Stays false while the constructor loads profile values, so
		/// checkBoxPostback_CheckedChanged does not raise its warning prompt for values set by
		/// code.
		/// </summary>
		private bool initialized = false;

		/// <summary>
		/// Hint-mode state: the saved font and colour let leaving hint mode restore the text box's
		/// normal look.
		/// </summary>
		private bool packingSlipHintMode = false;
		private Font packingSlipSaveFont;
		private Color packingSlipSaveColor = Color.Empty;
		private readonly Color packingSlipHintColor = Color.Gray;

		/// <summary>
		/// Characters stripped from the packing slip message so it stays a single line; used both
		/// to detect them and as the Split separators.
		/// </summary>
		char[] packingSlipTextboxFilterChars = new char[] { '\r','\n','\t' };
		
		/// <summary>
		/// showShipMethodsTab opens the pane on the ship methods tab; shipMethodsTabShown makes
		/// sure the import of new ship methods runs only once per pane instance.
		/// </summary>
		bool showShipMethodsTab = false;
		bool shipMethodsTabShown = false;

		/// <summary>
		/// isAmazon must be known before isPourEnabled and LoadGeneralTab, since both depend on it.
		/// </summary>
		bool isAmazon = false;
		bool isPourEnabled;

		#region --- Local GUI Controls ---

		/// <summary>
		/// Container that owns the tooltip and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBoxDefaultReturnAddress;
		private System.Windows.Forms.RadioButton radioButtonUsePostageMeterAddress;
		private System.Windows.Forms.RadioButton radioButtonUseBelowAddress;
		private System.Windows.Forms.TextBox textBoxReturnAddress;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Label labelSetGraphic;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.MaskedTextBox textBoxSenderPhone;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox checkBoxSendEmailNotification;
		private System.Windows.Forms.Label labelSendEmailNotifications;
		private System.Windows.Forms.Label labelHiddenPostage;
		private System.Windows.Forms.GroupBox groupBoxPackingSlip;
		private System.Windows.Forms.TextBox textBoxPackingSlipMessage;
		private System.Windows.Forms.Label labelPackingSlipMessageStatus;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxPackingSlipCompanyName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelPackingSlipCompanyNameStatus;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPageGeneral;
		private System.Windows.Forms.TabPage tabPageSenderInformation;
		private System.Windows.Forms.TabPage tabPagePackingSlip;
		private System.Windows.Forms.GroupBox groupBoxNotifications;
		private System.Windows.Forms.GroupBox groupBoxLabelOptions;
		private System.Windows.Forms.Button buttonGraphicSelect;
		private System.Windows.Forms.GroupBox groupBoxAddressBook;
		private Label labelAddressBook;
		private ComboBox comboAddressBook;
		private Label labelPostback;
		private CheckBox checkBoxPostback;
		private GroupBox groupBoxPhoneFax;
		private Label labelMeterAddressTextLines;
		private Label label6;
		private CheckBox checkBoxHiddenPostage;
		private TabPage tabPageShipMethods;
		private GroupBox groupBoxShipMethods;
		private Button buttonDeleteShipMethod;
		private Button buttonEditShipMethod;
		private Button buttonAddShipMethod;
		private ListView listViewShipMethods;
		private ColumnHeader columnHeaderName;
		private ColumnHeader columnHeaderDomestic;
		private ColumnHeader columnHeaderInternational;
		private ColumnHeader columnHeaderMilitary;
		private GroupBox groupBoxPrferences;
		private ComboBox comboBoxDataCalculation;
		private Label label8;
		private CheckBox checkBoxApplyOnImport;
		private CheckBox checkBoxHideMismatchedMailClasses;
		private CheckBox checkBoxHideUnmatchingBoxes;
		private Label label5;
		private TabPage tabPageCustoms;
		private GroupBox groupBox2;
		private TextBox textBoxContentDescription;
		private Label labelContentOrLicense;
		private ComboBox comboBoxContentType;
		private Label labelContentType;
		private TextBox textBoxItn;
		private Label label13;
		private CheckBox checkBoxNonDelivery;
		private Label label12;
		private Label label11;
		private GroupBox groupBox1;
		private ComboBox comboBoxCountryOfOrigin;
		private Label label10;
		private TextBox textBoxHsTariff;
		private Label label9;
		private ComboBox comboBoxContentInfo;
		private Label label7;
		private TextBox textBoxInvoice;
		private Label labelInvoice;
		private TextBox textBoxCertificate;
		private Label labelCertificate;
		private TextBox textBoxLicense;
		private Button buttonReconnect;
		private ReadOnlyTextBox textboxProfileName;
		private Label labelProfileName;
		private GroupBox groupBoxReturnLabels;
		private Button buttonPourCustomize;
		private Label labelPourDescription;
		private ComboBox comboBoxPourType;

		#endregion --- Local GUI Controls ---

		/// <summary>
		/// Registry key path used for the persisted column widths: a localised base path from the
		/// resource table with a DbApi subkey appended.
		/// </summary>
		string HKEY_DBAPI()
		{
			return res.WLS("HKCU_SOFTWARE_STAMPS_IPOSTAGE") + @"\DbApi";
		}

		#region --- Public Static Methods ---

		/// <summary>
		/// Creates a new instance of this wizard pane
		/// </summary>
		/// <param name="paneId">this panes unique identifier</param>
		/// <param name="targetProfile">the profile that will be modified</param>
		/// <param name="operation">the operation this pane is being used for</param>
		static internal new WizardPane Create( WizardPaneId paneId,
			Profile targetProfile, WizardOperation operation, bool showShipMethodsTab )
		{
			// The V2 flag is decided solely by the provider's runtime type, so any other provider
			// gets the V1 layout.
			bool isV2 = (targetProfile.Provider is WebStoreProviderV2);
			return new ProfileOptions( isV2, paneId, targetProfile, operation, showShipMethodsTab );
		}

		#endregion --- Public Static Methods ---

		#region --- Protected Constructors ---

		/// <summary>
		/// Construct an instance of this wizards pane.
		/// </summary>
		/// <param name="paneId">the unique id that identifies this pane</param>
		/// <param name="targetProfile">the profile that will be modified by this pane</param>
		/// <param name="operation">the operation performed by this pane</param>
		protected ProfileOptions( bool isV2, WizardPaneId paneId,
			Profile targetProfile, WizardOperation operation, bool showShipMethod )
			: base( paneId, targetProfile, operation,
			HelpId.Pro_Shipper_Wiz_Profile_Options )
		{
			// Cleared before any control is touched so event handlers fired during loading can
			// tell code-driven changes from user changes.
			initialized = false;
			try
			{
				// required by windows form designer

				InitializeComponent();

				// Must be set before LoadGeneralTab, which reads it to decide visibility and
				// layout.
				isV2Dialog = isV2;
				showShipMethodsTab = showShipMethod;
				// When opened straight on ship methods, the tab is selected and the import is
				// triggered here; the shipMethodsTabShown flag keeps a later tab Selected event
				// from importing a second time.
				if ( showShipMethodsTab )
				{
					tabControl.SelectedTab = tabPageShipMethods;
					OnShipMethodsTabShown();
				}

				isAmazon = targetProfile.Provider.IsAmazon;

				// Return-label options appear only when the app capability is on and the provider
				// is not flagged as Amazon; LoadGeneralTab and buttonPourCustomize_Click both
				// depend on this value.
				isPourEnabled = SmuiApi.IsUSPSReturnsAppCapEnabled() && !isAmazon;

				// General and sender tabs are always loaded; the remaining tabs are either loaded
				// or removed from the TabControl, so the user never sees a tab the profile cannot
				// support.
				LoadGeneralTab( targetProfile );
				LoadSenderInformationTab( targetProfile );
				if ( this.PackingSlipTabEnabled )
				{
					LoadPackingSlipTab( targetProfile );
				}
				else
				{
					tabControl.TabPages.Remove( this.tabPagePackingSlip );
				}

				if ( this.CustomsTabEnabled )
				{
					LoadCustomsTab( targetProfile );
				}
				else
				{
					tabControl.TabPages.Remove(this.tabPageCustoms);
				}

				if ( this.ShipMethodTabEnabled )
				{
					// LoadShipMethodTab ends with RefreshShipMethods, which replaces the sample
					// rows added by InitializeComponent with the profile's real ship methods.
					LoadShipMethodTab( targetProfile.ShipMethodData );
				}
				else
				{
					tabControl.TabPages.Remove( this.tabPageShipMethods );
				}
			}
			finally
			{
				// Runs in finally so the title, visibility of optional rows and character counts
				// are set and initialized becomes true even if a load step throws.
				UpdateFormStatus();
				initialized = true;
			}
		}

		#endregion --- Protected Constructors ---
		
		#region --- Property: ShipMethodTabEnabled ---

		/// <summary>
		/// The tab needs both profile support and the best-rate app capability; SaveToProfile uses
		/// the same test so data is only written back when the tab was loaded.
		/// </summary>
		private bool ShipMethodTabEnabled
		{
			get
			{
				return TargetProfile.SupportsShipMethods && SmuiApi.IsBestRateAppCapEnabled();
			}
		}
		#endregion --- Property: ShipMethodTabEnabled ---

		#region --- Property: CustomsTabEnabled ---

		private bool CustomsTabEnabled
		{
			get
			{
				return TargetProfile.SupportsCustomsDefaults;
			}
		}
		#endregion --- Property: CustomsTabEnabled ---

		#region --- Property: PackingSlipTabEnabled ---

		private bool PackingSlipTabEnabled
		{
			get
			{
				return TargetProfile.SupportsPackingSlips;
			}
		}

		#endregion --- Property: PackingSlipTabEnabled ---

		#region --- Local Query and Manipulation MEthods ---

		/// <summary>
		/// Fills the General tab and adjusts its layout; the V1 path moves the group boxes up to
		/// take the space of the hidden profile-name row.
		/// </summary>
		private void LoadGeneralTab( Profile profile )
		{
			labelProfileName.Visible = isV2Dialog;
			textboxProfileName.Visible = isV2Dialog;
			buttonReconnect.Visible = isV2Dialog;

			// hide if v1 webstore or legacy (eBay connect)
			if ( isV2Dialog )
			{
				// The read-only box shows the provider's store name; SaveToProfile compares this
				// text with profile.Name to decide whether to rename the store on the server.
				textboxProfileName.Text = (profile.Provider as WebStoreProviderV2).StoreName;
			}
			else
			{
				// Each box is raised by 24 pixels; e.g. the label options box placed at Top 37 in
				// the designer ends up at 13.
				groupBoxLabelOptions.Top -= 24;
				groupBoxNotifications.Top -= 24;
				groupBoxAddressBook.Top -= 24;
				groupBoxReturnLabels.Top -= 24;
			}

			// Captured in fields rather than applied directly, because UpdateFormStatus re-applies
			// these visibility states every time it runs.
			optionEmailNotificationEnabled = SmuiApi.IsEmailNotificationAppCapEnabled();
			optionPostbackCheckboxEnabled = (profile.IsWebStore);
		
			this.checkBoxHiddenPostage.Checked = profile.UseHiddenPostage;

			this.useReturnAddressGraphic = profile.UseReturnAddressGraphic;
			this.returnAddressGraphicPath = profile.ReturnAddressGraphicPath;
		
			// load the email notification setting
			this.checkBoxSendEmailNotification.Checked = profile.SendEmailNotification;

			// load whether or not to post back a manual "mark as printed"
			this.checkBoxPostback.Checked = profile.PostbackManuallyUpdatedWebStoreOrders;

			// load the address book setting
			this.comboAddressBook.SelectedIndex = (int) profile.AddressBook;
			// The address book choice is locked for Amazon profiles; ShowAddressBookToolTip
			// explains why on hover.
			this.comboAddressBook.Enabled = !isAmazon;


			// When return labels are disabled, the combo keeps only its designer string item with
			// nothing selected, so SelectedPourType returns PourType.None and that is what
			// SaveGeneralTab stores.
			groupBoxReturnLabels.Visible = this.isPourEnabled;
			if (this.isPourEnabled)
			{
				// Pour return label options
				this.comboBoxPourType.Items.Clear();
				// The designer string item was cleared first because SelectedPourType casts every
				// item to PourTypeComboObject; USPS is added first so it is the setter's fallback.
				comboBoxPourType.Items.Add( new PourTypeComboObject( PourType.USPS ) );
				if (allowUPSReturns)
				{
					comboBoxPourType.Items.Add( new PourTypeComboObject( PourType.UPS ) );
				}
				comboBoxPourType.Items.Add( new PourTypeComboObject( PourType.None ) );

				// Both branches go through the same setter, which picks the matching item or falls
				// back to item 0; e.g. a saved UPS type with no UPS entry in the list selects
				// USPS.
				if (profile.PourType == PourType.None )
				{
					SelectedPourType = PourType.None;
				}
				else
				{
					SelectedPourType = profile.PourType;
				}
			}
		}

		/// <summary>
		/// Maps the stored return-address mode onto the two radio buttons; NotSet leaves both
		/// unchecked, which SaveSenderInformationTab writes back as NotSet.
		/// </summary>
		private void LoadSenderInformationTab( Profile profile )
		{
			// load the return address
			switch ( profile.ReturnAddressMode )
			{
				case ReturnAddressMode.UsePostageMeterAddress:
					{
						this.radioButtonUsePostageMeterAddress.Checked = true;
						break;
					}
				case ReturnAddressMode.UseStaticAddress:
					{
						this.radioButtonUseBelowAddress.Checked = true;
						// Each stored address line becomes one line of the multiline text box.
						this.textBoxReturnAddress.Lines = profile.ReturnAddress.ToArray();
						break;
					}
				case ReturnAddressMode.NotSet:
					{
						break;
					}
			}
			// load the meter's return address
			this.labelMeterAddressTextLines.Text = string.Join( "\n", DbApiBatch.GetMeterAddressMultiline() );

			// load the sender's phone number
			this.textBoxSenderPhone.Text = profile.SenderPhoneNumber;
		}

		/// <summary>
		/// MaxLength is set before the text is assigned, and the character-count labels are
		/// refreshed later by UpdateFormStatus.
		/// </summary>
		private void LoadPackingSlipTab( Profile profile )
		{
			textBoxPackingSlipCompanyName.MaxLength = packingSlipMaxCompanyNameLength;
			textBoxPackingSlipCompanyName.Text = profile.PackingSlipCompanyName;
			
			textBoxPackingSlipMessage.MaxLength = packingSlipMaxMessageLength;
			textBoxPackingSlipMessage.Text = profile.PackingSlipMessage;
			
			SetPackingSlipHintMode( textBoxPackingSlipMessage.Text.Length == 0 );

		}

		/// <summary>
		/// Each combo is cleared before filling because the designer pre-loads plain strings, while
		/// the selection properties below cast items to the combo object types.
		/// </summary>
		private void LoadCustomsTab(Profile profile)
		{
			comboBoxContentInfo.Items.Clear();
			comboBoxContentInfo.Items.Add( "Derive from items in order" );
			comboBoxContentInfo.Items.Add( "Set Manually" );
			// Index 0 means derive from order items and index 1 means set manually; SaveCustomsTab
			// maps back by testing for index 0.
			comboBoxContentInfo.SelectedIndex = profile.CustomsDefaults.DeriveContentFromOrderItems ? 0 : 1;

			comboBoxCountryOfOrigin.Items.Clear();
			// Country.None is inserted first so index 0 acts as ask each time; the SelectedCountry
			// getter treats index 0 as None.
			comboBoxCountryOfOrigin.Items.Add( new CountryOfOriginComboObject( Country.None ) );
			Country [] countryArray = Countries.GetSortedArray( CountrySortType.NameUsaAtTop );
			foreach ( Country c in countryArray )
			{
				comboBoxCountryOfOrigin.Items.Add( new CountryOfOriginComboObject( c ) );
			}
			// The setter looks the country up by id; if no entry matches, the selection is cleared
			// and the getter then returns Country.None.
			this.SelectedCountry = Countries.Find( profile.CustomsDefaults.CountryOfOriginId );

			checkBoxNonDelivery.Checked = profile.ReturnToSenderIfNonDelivery;

			comboBoxContentType.Items.Clear();
			comboBoxContentType.Items.Add( new ContentTypeComboObject(CustomsContentType.None ) );
			comboBoxContentType.Items.Add( new ContentTypeComboObject(CustomsContentType.CommercialSample ) );
			comboBoxContentType.Items.Add( new ContentTypeComboObject(CustomsContentType.Document ) );
			comboBoxContentType.Items.Add( new ContentTypeComboObject(CustomsContentType.Donation ) );
			comboBoxContentType.Items.Add( new ContentTypeComboObject(CustomsContentType.Gift ) );
			comboBoxContentType.Items.Add( new ContentTypeComboObject(CustomsContentType.Merchandise ) );
			comboBoxContentType.Items.Add( new ContentTypeComboObject(CustomsContentType.ReturnedGoods ) );
			comboBoxContentType.Items.Add( new ContentTypeComboObject(CustomsContentType.Other ) );
			// Setting the selection raises SelectedIndexChanged, so AdjustUIForContentType runs
			// here and sets field visibility and the description MaxLength before any text is
			// assigned below.
			this.SelectedContentType = profile.CustomsDefaults.ContentType;

			// AssignTextBox trims each stored value to its limit so a longer saved value still
			// fits the text box's MaxLength.
			AssignTextBox(this.textBoxHsTariff, profile.CustomsDefaults.HSTariff, Limits.OrderItemHSTariff );
			AssignTextBox(this.textBoxItn, profile.CustomsDefaults.ITN, Limits.CustomsInternalTransactionNumber );

			// The description limit follows the content type because Other uses a shorter limit
			// than the other types.
			if ( this.SelectedContentType == CustomsContentType.Other )
			{
				AssignTextBox( this.textBoxContentDescription, profile.CustomsDefaults.ContentDescription, Limits.CustomsContentOtherDescription );
			}
			else
			{
				AssignTextBox( this.textBoxContentDescription, profile.CustomsDefaults.ContentDescription, Limits.CustomsContentDescription );
			}
			AssignTextBox(this.textBoxLicense, profile.CustomsDefaults.License, Limits.CustomsLicense );
			AssignTextBox(this.textBoxCertificate, profile.CustomsDefaults.Certificate, Limits.CustomsCertificate );
			// The invoice box uses the same limit as an Other content description.
			AssignTextBox(this.textBoxInvoice, profile.CustomsDefaults.Invoice, Limits.CustomsContentOtherDescription );
		}

		/// <summary>
		/// Local Helper method. Helps assign text to the textbox without exceeding the limit.  Also hard-codes a max-length
		/// on the textbox.
		/// </summary>
		/// <param name="textBox">the textbox</param>
		/// <param name="text">the text</param>
		/// <param name="limit">max length allowed</param>
		private static void AssignTextBox( TextBox textBox, string text, Limits limit )
		{
			// Non-positive limits mean no limit: the text is kept whole and MaxLength is left as
			// it was. Example: limit 15 and a 20-character text keeps the first 15 characters and
			// sets MaxLength to 15.
			if ( (int) limit > 0 && text.Length > (int) limit )
			{
				text = text.Substring( 0, (int) limit );
			}
			textBox.Text = text;
			if ( limit > 0 )
			{
				textBox.MaxLength = (int) limit;
			}
		}

		#region --- Methods to support ShipMethod Tab Data ---

		/// <summary>
		/// Restores saved column widths before filling the list, then copies the four preference
		/// settings and loads the rows.
		/// </summary>
		private void LoadShipMethodTab( ShipMethodData data )
		{
			LoadColumnWidths( listViewShipMethods );

			int newWidth = 0;
			// The adjusted width is not used further here; the call only mirrors the check made
			// when column 0 is resized.
			this.AdjustShipMethodColumnWidths( ref newWidth );

			this.checkBoxApplyOnImport.Checked = data.ApplyOnImport;
			// Unknown delivery-date methods map to index 0 (Order Date).
			this.comboBoxDataCalculation.SelectedIndex = DeliveryDateMethodToIndex( data.DeliveryDateMethod );
			this.checkBoxHideUnmatchingBoxes.Checked = data.HideNonfittingBoxTypes;
			checkBoxHideMismatchedMailClasses.Checked = data.HideUnmatchedMailClasses;
			RefreshShipMethods();
		}

		#region --- Method: Save Changes to Profile ---
		/// <summary>
		/// Saves all the UI info to the target profile.  Should be called from the wizard 
		/// object when finish is clicked
		/// </summary>
		public override void SaveToProfile(Profile profile)
		{
			// For V2 stores a rename is first sent to the batch server, and profile.Name changes
			// only if the server returns an interface and accepts the update; otherwise the old
			// name is kept.
			if (isV2Dialog)
			{
				string v1 = textboxProfileName.Text;
				if (v1 != profile.Name)
				{
					BatchServerInterfaceV2 bi = BatchServerInterfaceV2.GetBatchV2( BatchServerInterface.Instance.bridgeauthenticator, BatchServerInterface.Instance.URLV2);
					if ( bi != null && bi.UpdateStoreName( profile.ID, v1 ) )
					{
						profile.Name = v1;
					}
				}
			}
			// The tab saves run in a fixed order after the rename; the ship method tab is written
			// only when it was enabled and loaded.
			SaveGeneralTab( profile );
			SaveSenderInformationTab( profile );
			SavePackingSlipTab( profile );
			SaveCustomsTab( profile );
			if ( this.ShipMethodTabEnabled )
			{
				SaveShipMethodTab( profile.ShipMethodData );
			}
		}

		/// <summary>
		/// Local helper method for the public SaveToProfile method
		/// </summary>
		/// <param name="profile"></param>
		private void SaveGeneralTab( Profile profile )
		{
			// save the label graphics settings
			profile.UseReturnAddressGraphic = this.useReturnAddressGraphic;
			// Comes from the buffered fields updated by buttonGraphicSelect_Click, not from any
			// control.
			profile.ReturnAddressGraphicPath = this.returnAddressGraphicPath;
	
			// save the hidden postage setting
			profile.UseHiddenPostage = checkBoxHiddenPostage.Checked;

			// save the email notification setting
			profile.SendEmailNotification = checkBoxSendEmailNotification.Checked;


			// save the postback preference
			profile.PostbackManuallyUpdatedWebStoreOrders = checkBoxPostback.Checked;

			// save the address book preference
			profile.AddressBook = EnumConverter.FromInt<AddressBook>( comboAddressBook.SelectedIndex );

			// transfer the return label options
			profile.PourType = SelectedPourType;
		}

		/// <summary>
		/// Local helper method for the public SaveToProfile method
		/// </summary>
		/// <param name="profile"></param>
		private void SaveSenderInformationTab( Profile profile )
		{
			// save the return address
			if ( this.radioButtonUseBelowAddress.Checked )
			{
				// save the destination lines (ignoring all blank ones)
				List<string> addressLines = new List<string>();
				foreach ( string str in this.textBoxReturnAddress.Lines )
				{
					string trimmed = str.Trim();
					if ( trimmed.Length > 0 )
					{
						addressLines.Add( trimmed );
					}
				}

				// only clear and save if there is at least one line in the address...
				if ( addressLines.Count > 0 )
				{
					// The stored address is replaced only when at least one non-blank line exists,
					// e.g. lines "  A ", "" and "B" are saved as "A" and "B"; an all-blank box
					// leaves the profile's address and mode unchanged.
					profile.ReturnAddress.Clear();
					profile.ReturnAddressMode = ReturnAddressMode.UseStaticAddress;
					foreach ( string line in addressLines )
					{
						profile.ReturnAddress.Add( line );
					}
				}
			}
			else
			{
				// With the static address unchecked, any stored lines are dropped and the mode
				// follows the other radio button, or NotSet when neither is checked.
				profile.ReturnAddress.Clear();
				if ( this.radioButtonUsePostageMeterAddress.Checked )
				{
					profile.ReturnAddressMode = ReturnAddressMode.UsePostageMeterAddress;
				}
				else
				{
					profile.ReturnAddressMode = ReturnAddressMode.NotSet;
				}
			}

			// save the phone number
			profile.SenderPhoneNumber = ExtractMaskedNumber( textBoxSenderPhone.Text );
		}

		/// <summary>
		/// When the tab was removed, both packing slip values are cleared rather than left as they
		/// were.
		/// </summary>
		private void SavePackingSlipTab( Profile profile )
		{
			if ( this.PackingSlipTabEnabled )
			{
				profile.PackingSlipCompanyName = this.textBoxPackingSlipCompanyName.Text;
				profile.PackingSlipMessage = (packingSlipHintMode) ? string.Empty : this.textBoxPackingSlipMessage.Text;
			}
			else
			{
				profile.PackingSlipCompanyName = string.Empty;
				profile.PackingSlipMessage = string.Empty;
			}
		}

		/// <summary>
		/// Local helper method for the public SaveToProfile method
		/// </summary>
		/// <param name="profile"></param>
		private void SaveCustomsTab( Profile profile )
		{
			// Runs whatever CustomsTabEnabled says; the SelectedCountry and SelectedContentType
			// getters return None when their combos have no selection.
			profile.ReturnToSenderIfNonDelivery = checkBoxNonDelivery.Checked;

			profile.CustomsDefaults.DeriveContentFromOrderItems = comboBoxContentInfo.SelectedIndex == 0;
			profile.CustomsDefaults.HSTariff = this.textBoxHsTariff.Text;
			profile.CustomsDefaults.CountryOfOriginId = this.SelectedCountry.id;
			profile.CustomsDefaults.ITN = textBoxItn.Text;

			profile.CustomsDefaults.ContentType = SelectedContentType;
			profile.CustomsDefaults.ContentDescription = textBoxContentDescription.Text;
			profile.CustomsDefaults.License = this.textBoxLicense.Text;
			profile.CustomsDefaults.Certificate = this.textBoxCertificate.Text;
			profile.CustomsDefaults.Invoice = textBoxInvoice.Text;
		}

		/// <summary>
		/// The ship method list is rebuilt from the list view's Tag objects, so the saved order is
		/// the list view's display order, which sorts ascending by name.
		/// </summary>
		private void SaveShipMethodTab( ShipMethodData data )
		{
			data.ApplyOnImport = this.checkBoxApplyOnImport.Checked;
			data.DeliveryDateMethod = IndexToDeliveryDateMethod( comboBoxDataCalculation.SelectedIndex );
			data.HideNonfittingBoxTypes = this.checkBoxHideUnmatchingBoxes.Checked;
			data.HideUnmatchedMailClasses = checkBoxHideMismatchedMailClasses.Checked;

			data.ShipMethods.Clear();
			foreach ( ListViewItem item in listViewShipMethods.Items )
			{
				ShipMethod sourceMethod = item.Tag as ShipMethod;
				data.ShipMethods.Add( sourceMethod );
			}
		}

		#endregion --- Method: Save Changes to Profile ---

		#endregion --- Methods to support ShipMethod Tab Data ---

		#region --- ComboObject Classes ---

		/// <summary>
		/// Index 0 and an empty selection both read as Country.None; the setter matches by country
		/// id, not by reference.
		/// </summary>
		private Country SelectedCountry
		{
			get
			{
				if ( this.comboBoxCountryOfOrigin.SelectedIndex == 0 || this.comboBoxCountryOfOrigin.SelectedItem == null )
				{
					return Country.None;
				}
				return ( this.comboBoxCountryOfOrigin.SelectedItem as CountryOfOriginComboObject ).country;
			}
			set
			{
				CountryOfOriginComboObject foundObj = null;
				if ( this.comboBoxCountryOfOrigin.Items.Count > 0 )
				{
					foreach ( CountryOfOriginComboObject comboObj in this.comboBoxCountryOfOrigin.Items )
					{
						if ( value.id == comboObj.country.id )
						{
							foundObj = comboObj;
							break;
						}
					}
				}
				this.comboBoxCountryOfOrigin.SelectedItem = foundObj;
			}
		}

		/// <summary>
		/// Combo entry that carries a Country and renders the None entry as the ask-each-time text.
		/// </summary>
		class CountryOfOriginComboObject
		{
			internal Country country;
		
			internal CountryOfOriginComboObject( Country c )
			{
				country = c;
			}
			public override string ToString()
			{
				if ( country == Country.None )
				{
					return "<Ask each time>";
				}
				return country.name;
			}
		}


		/// <summary>
		/// Index 0 and a null selection both read as None; the setter falls back to the first item,
		/// so an unmatched type selects ask each time.
		/// </summary>
		private CustomsContentType SelectedContentType
		{
			get
			{
				ContentTypeComboObject selectedObj = (ContentTypeComboObject) this.comboBoxContentType.SelectedItem;
				if ( this.comboBoxContentType.SelectedIndex == 0 || selectedObj == null )
				{
					return CustomsContentType.None;
				}
				return selectedObj.type;
			}
			set
			{
				object foundObj = this.comboBoxContentType.Items[0];
				foreach ( ContentTypeComboObject comboObj in this.comboBoxContentType.Items )
				{
					if ( comboObj.type == value )
					{
						foundObj = comboObj;
						break;
					}
				}
				this.comboBoxContentType.SelectedItem = foundObj;
			}
		}

		/// <summary>
		/// Combo entry pairing a customs content type with the display name fixed at construction.
		/// </summary>
		private class ContentTypeComboObject
		{
			internal CustomsContentType type;
			internal string displayName;

			internal ContentTypeComboObject( CustomsContentType type )
			{
				this.type = type;
				displayName = GetDisplayName( type ) ;
			}

			/// <summary>
			/// Unlisted types and None share the ask-each-time text.
			/// </summary>
			private static string GetDisplayName( CustomsContentType type )
			{
				switch ( type )
				{
					case CustomsContentType.CommercialSample: return "Commercial Sample";
					case CustomsContentType.Document: return "Document";
					case CustomsContentType.Donation: return "Humanitarian Donation";
					case CustomsContentType.Gift: return "Gift";
					case CustomsContentType.Merchandise: return "Merchandise";
					case CustomsContentType.Other: return "Other";
					case CustomsContentType.ReturnedGoods: return "Returned Goods";
					case CustomsContentType.None:
					default:
						return "<Ask each time>";
				}
			}
			public override string ToString()
			{
				return displayName;
			}
		}

		/// <summary>
		/// No selection reads as PourType.None; the setter falls back to the first item, which
		/// LoadGeneralTab fills with USPS.
		/// </summary>
		private PourType SelectedPourType
		{
			get
			{
				PourTypeComboObject selectedObj = (PourTypeComboObject) this.comboBoxPourType.SelectedItem;
				return (selectedObj == null) ? PourType.None : selectedObj.type;
			}
			set
			{
				object foundObj = this.comboBoxPourType.Items[0];
				foreach ( PourTypeComboObject comboObj in this.comboBoxPourType.Items )
				{
					if ( comboObj.type == value )
					{
						foundObj = comboObj;
						break;
					}
				}
				this.comboBoxPourType.SelectedItem = foundObj;
			}
		}

		/// <summary>
		/// Combo entry pairing a return-label type with its display name; any type other than UPS
		/// and USPS shows the no-service text.
		/// </summary>
		private class PourTypeComboObject
		{
			internal PourType type;
			internal string displayName;

			internal PourTypeComboObject( PourType type )
			{
				this.type = type;
				displayName = GetDisplayName( type ) ;
			}

			private static string GetDisplayName( PourType type )
			{
				switch ( type )
				{
					case PourType.UPS:
						return "UPS Return Service";

					case PourType.USPS:
						return "USPS Return Service";

					default:
						return "No Return Service";
				}
			}
			public override string ToString()
			{
				return displayName;
			}
		}
		#endregion --- ComboObject Classes ---

		#region --- Method: GetNavButtons ---
		/// <summary>
		/// returns what buttons should be visible for this wizard pane based on the 
		/// current wizard operation
		/// Wizard will call to determine how to render it's navigation panel
		/// </summary>
		/// <param name="operation">state of wizard, this will tell what buttons should be 
		/// enabled and the current buttons state</param>
		/// <returns>a structure of bools that represent button visible state</returns>
		public override NavigationButtons GetNavButtons( WizardOperation operation )
		{
			// Back is hidden when the pane was opened directly on ship methods, and for the three
			// operations listed; Cancel is hidden only for ODBC profile edits, and Done is always
			// offered in place of Next.
			NavigationButtons navButtons = new NavigationButtons();
			if ( showShipMethodsTab )
			{
				navButtons.Back = false;
			}
			else
			{
				navButtons.Back = (operation != WizardOperation.WebStoreEditProfile
					&& operation != WizardOperation.WebStoreNewProfile
					&&	operation != WizardOperation.ManualEntryEditProfile );
			}
			navButtons.Help = true;
			navButtons.Next = false;
			navButtons.Done = true;
			navButtons.Save = false;
			switch ( operation )
			{
				case WizardOperation.OdbcEditProfile:
				{
					navButtons.Cancel = false;
					break;
				}
				default:
				{
					navButtons.Cancel = true;
					break;
				}
			}
			return navButtons;
		}

		#endregion --- Method: GetNavButtons ---

		#region --- Method: IsValid ---

		/// <summary>
		/// returns true if the this wizard pane is in a valid state
		/// </summary>
		/// <returns>true if the pane is valid and the wizard should continue</returns>
		public override bool IsValid()
		{
			// Clears any earlier warning so only the current failure, if any, is shown.
			HideWarning();

			// A static return address needs at least one non-blank line; on failure the sender tab
			// is brought forward and the box focused.
			if ( radioButtonUseBelowAddress.Checked )
			{
				// at least one line of text should be defined
				bool foundOne = false;
				foreach ( string str in this.textBoxReturnAddress.Lines )
				{
					if ( str.Trim().Length > 0 )
					{
						foundOne = true;
						break;
					}
				}

				// display error if not
				if ( ! foundOne )
				{
					ShowWarning( "Please enter a return address." );
					tabControl.SelectTab( this.tabPageSenderInformation );
					textBoxReturnAddress.Focus();
					return false;
				}
			}

			// if the sender phone has been entered, make sure it is valid
			String phone = ExtractMaskedNumber(this.textBoxSenderPhone.Text);
			// An empty phone passes; otherwise exactly 10 digits are required, e.g. a partially
			// filled mask giving "4567890" (7 digits) is rejected.
			if ( phone != null && phone.Length > 0 )
			{
				if ( phone.Length != 10 )
				{
					ShowWarning( "Please enter a 10-digit phone number" );
					tabControl.SelectTab( this.tabPageSenderInformation );
					textBoxSenderPhone.Focus();
					return false;
				}

			}
			return true;
		}

		/// <summary>
		/// Maps to the order of the designer items Order Date and Current Date;
		/// IndexToDeliveryDateMethod is its inverse, and both send unknown values to OrderDate.
		/// </summary>
		int DeliveryDateMethodToIndex( DeliveryDateMethod method )
		{
			switch ( method )
			{
				case DeliveryDateMethod.OrderDate: return 0;
				case DeliveryDateMethod.CurrentDate: return 1;
			}
			return 0;
		}

		DeliveryDateMethod IndexToDeliveryDateMethod( int index )
		{
			DeliveryDateMethod method = DeliveryDateMethod.OrderDate;
			switch ( index )
			{
				case 0: method = DeliveryDateMethod.OrderDate; break;
				case 1: method = DeliveryDateMethod.CurrentDate; break;
				default: method = DeliveryDateMethod.OrderDate; break;
			}
			return method;
		}

		#endregion --- Method: IsValid ---

		#endregion --- Local Query and Manipulation MEthods ---

		#region --- Local GuiEventHandlers ---

		/// <summary>
		/// Shows the graphic path, or "(Disabled)" when the graphic is turned off, next to the
		/// Upload button.
		/// </summary>
		private void pictureBoxGraphic_MouseHover(object sender, System.EventArgs e)
		{
			string graphicPath = string.Empty;
			if ( this.useReturnAddressGraphic )
				graphicPath = returnAddressGraphicPath;
			else
				graphicPath = "(Disabled)";
			toolTip.Show( graphicPath, this.buttonGraphicSelect, ProfileOptions.toolTipDuration );
		}

		/// <summary>
		/// Keeps only ASCII digits, so a masked "(123) 456-7890" becomes "1234567890"; mask prompt
		/// and literal characters are dropped, and an empty mask yields an empty string.
		/// </summary>
		private String ExtractMaskedNumber(String maskedNumber)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < maskedNumber.Length; i++)
				if (maskedNumber[i] >= '0' && maskedNumber[i] <= '9')
					sb.Append( maskedNumber[i] );
			return sb.ToString();
		}

		#region --- Event Handlers: PackingSlipCompanyName ---
		/// <summary>
		/// Line breaks are removed only outside hint mode, so the hint text is left alone.
		/// </summary>
		private void textBoxPackingSlipMessage_TextChanged( object sender, EventArgs e )
		{
			// Filter out line breaks
			if ( ! packingSlipHintMode )
			{
				// Pasted or typed breaks are replaced: the text is split on the filter characters,
				// whitespace-only pieces are dropped and the rest joined by single spaces, e.g.
				// "Hello\r\nWorld" becomes "Hello World". Setting Text raises this handler again,
				// but the new text has no filter characters, so it stops there.
				if ( textBoxPackingSlipMessage.Text.IndexOfAny( packingSlipTextboxFilterChars ) != -1 )
				{
					int currIndex = this.textBoxPackingSlipMessage.SelectionStart;
					string oldText = textBoxPackingSlipMessage.Text;
					StringBuilder filteredText = new StringBuilder();
					string[] separatedText =
						oldText.Split( packingSlipTextboxFilterChars,
						StringSplitOptions.RemoveEmptyEntries );
					foreach ( string ss in separatedText )
					{
						if ( ss.Trim().Length > 0 )
						{
							if ( filteredText.Length > 0 )
								filteredText.Append( " " );
							filteredText.Append( ss );
						}
					}

					this.textBoxPackingSlipMessage.Text = filteredText.ToString();
					// The caret is put back at its old index so editing continues in roughly the
					// same place.
					this.textBoxPackingSlipMessage.SelectionStart = currIndex;
					this.textBoxPackingSlipMessage.SelectionLength = 0;
				}
			}

			// Update the remaining character count
			UpdateFormStatus();
		}

		private void textBoxPackingSlipCompanyName_TextChanged( object sender, EventArgs e )
		{
			// Update the remaining character count
			UpdateFormStatus();
		}
		#endregion --- Event Handlers: PackingSlipCompanyName ---

		#region --- UpdateFormStatus ---

		/// <summary>
		/// Recomputes everything derived from current state: window title, optional notification
		/// rows, ship method button enabling and both character counts; it is called after loading
		/// and after each relevant edit.
		/// </summary>
		private void UpdateFormStatus()
		{
			Text = "Profile Options";
			// The profile name is appended only when it has non-whitespace content.
			if ( !String.IsNullOrEmpty( TargetProfile.Name ) && ( TargetProfile.Name.Trim().Length > 0 ) )
			{
				Text += " - " + TargetProfile.Name;
			}

			bool enabled = optionEmailNotificationEnabled;
			labelSendEmailNotifications.Visible = enabled;
			labelSendEmailNotifications.Enabled = enabled;
			checkBoxSendEmailNotification.Visible = enabled;
			checkBoxSendEmailNotification.Enabled = enabled;

			// Update postback option state
			enabled = optionPostbackCheckboxEnabled;
			labelPostback.Visible = enabled;
			labelPostback.Enabled = enabled;
			checkBoxPostback.Visible = enabled;
			checkBoxPostback.Enabled = enabled;
			
			// Edit and Delete need exactly one selected row; GetSelectedShipMethod returns null
			// before the list view's handle exists.
			bool haveSelectedItem = ( GetSelectedShipMethod() != null );
			this.buttonEditShipMethod.Enabled = haveSelectedItem;
			this.buttonDeleteShipMethod.Enabled = haveSelectedItem;

			// Update character count
			UpdatePackingSlipCompanyNameStatus();
			UpdatePackingSlipMessageStatus();
		}
		#endregion --- UpdateFormStatus ---

		#region --- Methods: Packing Slip Hint Text ---
		/// <summary>
		/// The mode parameter is overridden below; the rest switches the message box between hint
		/// and normal look, saving the normal colour and font so they can be restored.
		/// </summary>
		private void SetPackingSlipHintMode( bool mode )
		{
			//
			// no longer used on V3 profile panel so set always to false
			//
			mode = false;


			// Acts only on a real change of mode, so the saved font and colour are never
			// overwritten by a repeated call.
			if ( mode != packingSlipHintMode )
			{
				if ( mode )
				{
					// Set hint mode text and save interested settings
					textBoxPackingSlipMessage.Text = packingSlipHintMessage;
					packingSlipSaveColor = textBoxPackingSlipMessage.ForeColor;
					textBoxPackingSlipMessage.ForeColor = this.packingSlipHintColor;
					packingSlipSaveFont = textBoxPackingSlipMessage.Font;
					textBoxPackingSlipMessage.Font = new Font( textBoxPackingSlipMessage.Font,
						packingSlipHintFontStyle );
				}
				else
				{
					// Clear hint mode text and restore interested settings
					textBoxPackingSlipMessage.Text = string.Empty;
					textBoxPackingSlipMessage.ForeColor = packingSlipSaveColor;
					textBoxPackingSlipMessage.Font = packingSlipSaveFont;
				}
				// The flag is updated before the count refresh because UpdateRemainingCharacters
				// counts zero characters in hint mode.
				packingSlipHintMode = mode;

				UpdatePackingSlipMessageStatus();
			}
		}
		#endregion ---- Methods: Packing Slip Hint Text ---

		#region --- Methods: Packing Slip Remaining Character Display ---
		private void UpdatePackingSlipCompanyNameStatus()
		{
			UpdateRemainingCharacters( false,
				textBoxPackingSlipCompanyName,
				labelPackingSlipCompanyNameStatus,
				packingSlipMaxCompanyNameLength );
		}
		private void UpdatePackingSlipMessageStatus()
		{
			UpdateRemainingCharacters( packingSlipHintMode,
				textBoxPackingSlipMessage,
				labelPackingSlipMessageStatus,
				packingSlipMaxMessageLength );
		}
		/// <summary>
		/// Shows maxLength minus the current length, with hint mode counting as empty; e.g. max 40
		/// with 39 characters shows "1 Character Available", and 40 shows "No Characters
		/// Available".
		/// </summary>
		private static void UpdateRemainingCharacters( bool hintMode,
			TextBox textBox,
			Label label,
			int maxLength )
		{
			int currLength = hintMode ? 0 : textBox.Text.Length;
			int remainingChars = maxLength - currLength;

			switch ( remainingChars )
			{
				case 0: label.Text = "No Characters Available"; break;
				case 1: label.Text = "1 Character Available"; break;
				default:
					label.Text = string.Format( "{0} Characters Available",
						remainingChars );
					break;
			}

			// Reposition label so it appears at the right end of the textbox
			Point pt = label.Location;
			// Right-aligns the label with its text box; with the designer values, X 11 plus width
			// 344 gives a right edge of 355, and a label 125 wide lands at X 230.
			int rightX = textBox.Location.X + textBox.Width;
			pt.X = rightX - label.Width;
			label.Location = pt;
		}

		#endregion --- Methods: Packing Slip Remaining Character Display ---

		#region --- Event Handlers: PackingSlipMessage ---
		private void textBoxPackingSlipMessage_KeyDown( object sender, KeyEventArgs e )
		{
			// The Packing Slip Message is a single line.  Newlines are removed
			// in textBoxPackingSlipMessage_TextChanged().
			// The keyboard stroke filtering was getting complex so this is being
			// checked in the event for updated text (see above).

			switch ( e.KeyCode )
			{
				// Return is swallowed, and Ctrl+I, Ctrl+J and Ctrl+M are swallowed too, since a
				// text box can turn them into tab and line-break characters.
				case Keys.Return:
					e.SuppressKeyPress = true;
					break;
				case Keys.I:
				case Keys.J:
				case Keys.M:
					if ( e.Control )
					{
						e.SuppressKeyPress = true;
					}
					break;
			}
		}

		/// <summary>
		/// Entering the box always leaves hint mode; leaving an empty box asks for hint mode again.
		/// </summary>
		private void textBoxPackingSlipMessage_Enter( object sender, EventArgs e )
		{
			SetPackingSlipHintMode( false );
		}

		private void textBoxPackingSlipMessage_Leave( object sender, EventArgs e )
		{
			SetPackingSlipHintMode( (textBoxPackingSlipMessage.Text.Length ==
				0) );
		}
		#endregion --- Event Handlers: PackingSlipMessage ---

		private void checkBoxPostback_CheckedChanged( object sender, EventArgs e )
		{
			// Only user changes made after loading are checked; if the warning prompt returns
			// false, the box is unchecked again, and that second change does not prompt because
			// Checked is now false.
			if ( this.initialized == true )
			{
				// Display the warning if the "Postback" checkbox is enabled 
				// and we haven't yet visited this page once.
				if ( checkBoxPostback.Checked && !SmuiApi.PostbackWarningNag( this.Handle ) )
				{
					checkBoxPostback.Checked = false;
				}
			}
		}

		private void textBoxPackingSlipCompanyName_MouseHover(object sender, EventArgs e)
		{
			this.toolTip.Show( this.textBoxPackingSlipCompanyName.Text, this.textBoxPackingSlipCompanyName, ProfileOptions.toolTipDuration );
		}

		/// <summary>
		/// The dialog gets the current buffered settings and its values are copied back after it
		/// closes, whatever way it was closed; the profile itself changes only when SaveToProfile
		/// runs.
		/// </summary>
		private void buttonGraphicSelect_Click(object sender, EventArgs e)
		{
			// 
			// We need to know if useReturnAddressGraphic is true or false,
			// and also the returnAddressGraphicPath so the dialog
			// can show the check box and path properly
			//
			ReturnAddressGraphic graphicDialog =
				new ReturnAddressGraphic( WizardPaneId.ReturnAddressGraphic, TargetProfile, Operation );
			graphicDialog.ChangeGraphic( useReturnAddressGraphic,
				this.returnAddressGraphicPath );
			graphicDialog.ShowDialog();
			this.returnAddressGraphicPath = graphicDialog.GraphicPath;
			this.useReturnAddressGraphic = graphicDialog.UseGraphic;
		}

		private void checkBoxHiddenPostage_CheckedChanged( object sender, EventArgs e )
		{
		
		}

		private void buttonAddShipMethod_Click( object sender, EventArgs e )
		{
			AddShipMethod();
		}

		/// <summary>
		/// Delegates the name check to the profile's ship method data, which reports a reason
		/// through message.
		/// </summary>
		private bool IsShipMethodNameValid( string name, ref string message )
		{
			return this.TargetProfile.ShipMethodData.IsNameValid( name, ref message );
		}

		/// <summary>
		/// The previous selection is captured before the dialog so it can be restored on cancel; on
		/// OK the new method is added directly to TargetProfile's data, the list is rebuilt and the
		/// new row selected and focused.
		/// </summary>
		private void AddShipMethod()
		{
			ShipMethod selectedMethod = this.GetSelectedShipMethod();
			ShipMethodForm dialog =
				 new AddShipMethodForm( this.TargetProfile );
			DialogResult result = dialog.ShowDialog();
			if ( result == DialogResult.OK )
			{
				ShipMethod newMethod = dialog.ShipMethod;
				this.TargetProfile.ShipMethodData.ShipMethods.Add( newMethod );
				this.RefreshShipMethods();
				this.SelectShipMethod( newMethod );
				listViewShipMethods.Select();
			}
			else
			{
				// cancelled out, restore previous selection!
				this.SelectShipMethod( selectedMethod );
			}
		}

		private void buttonEditShipMethod_Click( object sender, EventArgs e )
		{
			EditSelectedShipMethod();
		}

		/// <summary>
		/// The method is edited in place, so after RefreshShipMethods the same object is found
		/// again by reference and reselected.
		/// </summary>
		private void EditSelectedShipMethod()
		{
			ShipMethod sourceMethod = this.GetSelectedShipMethod();
			if ( sourceMethod != null )
			{
				ShipMethodForm dialog =
					 new EditShipMethodForm( this.TargetProfile, sourceMethod );
				DialogResult result = dialog.ShowDialog();
				if ( result == DialogResult.OK )
				{
					this.RefreshShipMethods();
					this.SelectShipMethod( sourceMethod );
				}
			}
		}

		/// <summary>
		/// Matches rows by object reference through Tag; does nothing for null or before the handle
		/// exists, since selection needs a live control.
		/// </summary>
		private void SelectShipMethod( ShipMethod method )
		{
			if ( method != null && listViewShipMethods.IsHandleCreated )
			{
				this.listViewShipMethods.SelectedItems.Clear();
				foreach ( ListViewItem item in this.listViewShipMethods.Items )
				{
					if ( ( item.Tag as ShipMethod ) == method )
					{
						item.Selected = true;
						this.listViewShipMethods.FocusedItem = item;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Rows are rebuilt from TargetProfile's ship methods with the Tag set to the source
		/// object, which the select, edit, delete and save paths all rely on; UpdateFormStatus
		/// follows because clearing drops the selection.
		/// </summary>
		private void RefreshShipMethods()
		{
			listViewShipMethods.Items.Clear();
			foreach ( ShipMethod sourceMethod in this.TargetProfile.ShipMethodData.ShipMethods )
			{
				string[] values = new List<string>
				{
					sourceMethod.Name,
					GetGridDisplayText( sourceMethod.Domestic ),
					GetGridDisplayText( sourceMethod.International ),
					GetGridDisplayText( sourceMethod.Military )
				}.ToArray();
				
				ListViewItem newItem = new ListViewItem( values );
				newItem.Tag = sourceMethod;
				listViewShipMethods.Items.Add( newItem );
			}
			UpdateFormStatus();
		}

		string GetGridDisplayText( Destination destination )
		{
			return destination.GetShortDescription();
		}

		/// <summary>
		/// Returns null unless exactly one row is selected; MultiSelect is off in the designer, so
		/// this is the normal single selection.
		/// </summary>
		private ShipMethod GetSelectedShipMethod()
		{
			ShipMethod foundMethod = null;
			if ( listViewShipMethods.IsHandleCreated && listViewShipMethods.SelectedItems.Count == 1 )
			{
				foundMethod = listViewShipMethods.SelectedItems[0].Tag as ShipMethod;
			}
			return foundMethod;
		}

		private void buttonDeleteShipMethod_Click( object sender, EventArgs e )
		{
			DeleteSelectedShipMethod();
		}

		/// <summary>
		/// Removal happens only after the user confirms with OK and changes TargetProfile's data at
		/// once, followed by a list rebuild.
		/// </summary>
		private void DeleteSelectedShipMethod()
		{
			ShipMethod sourceMethod = this.GetSelectedShipMethod();
			if ( sourceMethod != null )
			{
				string caption = "Delete Shipping Method";
				string message = string.Format(
					"You are about to delete the Shipping Method: \"{0}\"",
					sourceMethod.Name );
				if ( MessageBox.Show( message, caption, MessageBoxButtons.OKCancel,
					MessageBoxIcon.Warning ) == DialogResult.OK )
				{
					this.TargetProfile.ShipMethodData.ShipMethods.Remove( sourceMethod );
					this.RefreshShipMethods();
				}
			}
		}

		private void listViewShipMethods_MouseDoubleClick( object sender, MouseEventArgs e )
		{
			EditSelectedShipMethod();
		}

		private void listViewShipMethods_KeyPress( object sender, KeyPressEventArgs e )
		{
			// Character code 13 (carriage return) on the list opens the edit dialog for the
			// selected row.
			if ( (int)e.KeyChar == 13 )
			{
				EditSelectedShipMethod();
				e.Handled = true;
			}
		}

		private void listViewShipMethods_ItemSelectionChanged( object sender, ListViewItemSelectionChangedEventArgs e )
		{
			// The status refresh runs only when a row becomes selected.
			if ( e.IsSelected )
			{
				UpdateFormStatus();
			}
		}

		private void listViewShipMethods_KeyDown( object sender, KeyEventArgs e )
		{
			// Key value 46 with no Alt, Ctrl or Shift deletes the selected row after confirmation.
			if ( e.KeyValue == 46 && !e.Alt && !e.Control && !e.Shift )
			{
				DeleteSelectedShipMethod();
				e.Handled = true;
			}
		}

		/// <summary>
		/// Widths are stored per DisplayIndex; a missing or non-positive stored value leaves the
		/// designer width in place.
		/// </summary>
		private void LoadColumnWidths(ListView list)
		{
			foreach (ColumnHeader column in list.Columns)
			{
				string name = GetColumnWidthRegistryName(column);
				int width = GetRegistryInt(name, -1);
				if ( width > 0 )
				{
					column.Width = width;
				}
			}
		}

		private void SaveColumnWidths(ListView list)
		{
			foreach (ColumnHeader column in list.Columns)
			{
				string name = GetColumnWidthRegistryName(column);
				SetRegistryInt(name, column.Width);
			}
		}

		/// <summary>
		/// Produces names such as "ShipMethodColumnWidth0" for the first displayed column.
		/// </summary>
		private static string GetColumnWidthRegistryName( ColumnHeader hdr )
		{
			return string.Format( "ShipMethodColumnWidth{0}", hdr.DisplayIndex );
		}

		private int GetRegistryInt( string name, int defaultValue )
		{
			int val = defaultValue;
			try
			{
				// Any failure, such as a missing key or a value that does not unbox to int, falls
				// back to defaultValue.
				val = (int)Microsoft.Win32.Registry.GetValue( HKEY_DBAPI(), name, defaultValue );
			}
			catch ( Exception )
			{
			}
			return val;
		}

		private bool SetRegistryInt( string name, int value )
		{
			bool success = false;
			try
			{
				// Writes a DWORD value; Registry.SetValue creates the key if needed, and any
				// exception only makes the result false.
				Microsoft.Win32.Registry.SetValue( HKEY_DBAPI(), name, value,
					Microsoft.Win32.RegistryValueKind.DWord );
				success = true;
			}
			catch ( Exception )
			{
			}
			return success;
		}

		private void listViewShipMethods_ColumnWidthChanged( object sender, ColumnWidthChangedEventArgs e )
		{
			// Every column width is rewritten whenever any one column changes.
			SaveColumnWidths( listViewShipMethods );
		}

		private void listViewShipMethods_ColumnWidthChanging( object sender, ColumnWidthChangingEventArgs e )
		{
			// Only resizing the Name column is checked; a false result cancels the drag and the
			// possibly adjusted width is written back.
			if ( e.ColumnIndex == 0 )
			{
				int newWidth = e.NewWidth;
				e.Cancel = ! this.AdjustShipMethodColumnWidths( ref newWidth );
				e.NewWidth = newWidth;
			}
		}

		/// <summary>
		/// Leaves newWidth as passed and reports success, so callers keep the requested width.
		/// </summary>
		private bool AdjustShipMethodColumnWidths( ref int newWidth )
		{
			bool ok = true;
			return ok;
		}


		private void tabControl_Selected( object sender, TabControlEventArgs e )
		{
			if ( e.TabPage == this.tabPageShipMethods )
			{
				OnShipMethodsTabShown();
			}
		}

		/// <summary>
		/// The shipMethodsTabShown flag limits the import to the first time the tab is shown.
		/// </summary>
		private void OnShipMethodsTabShown()
		{
			if ( !this.shipMethodsTabShown )
			{
				ImportNewShipMethods();

				shipMethodsTabShown = true;
			}
		}

		/// <summary>
		/// Adds each ship method name returned for this profile that the profile does not have yet;
		/// e.g. returned names A and B with A already present adds only B, and the list is rebuilt
		/// only when something was added.
		/// </summary>
		private void ImportNewShipMethods()
		{
			List<string> list = new List<string>();
			// get the profile's ship methods (from SMUI)
			string[] strArray = SmuiApi.GetProfileShipMethods( TargetProfile.ID,
				DbApiBatch.pBatchController );
			foreach ( string profileShipMethod in strArray )
			{
				if ( TargetProfile.ShipMethodData.GetShipMethod( profileShipMethod ) == null )
				{
					list.Add( profileShipMethod );
				}
			}

			if ( list.Count > 0 )
			{
				foreach ( string shipMethodName in list )
				{
					TargetProfile.ShipMethodData.AddShipMethod( shipMethodName );
				}
				RefreshShipMethods();
			}
		}

		private void comboBoxContentType_SelectedIndexChanged( object sender, EventArgs e )
		{
			AdjustUIForContentType();
		}

		/// <summary>
		/// Commercial samples swap the description box for license, certificate and invoice fields,
		/// and the shared label text changes to match.
		/// </summary>
		private void AdjustUIForContentType()
		{
			CustomsContentType type = this.SelectedContentType;
			bool showLicenseFields = ( type == CustomsContentType.CommercialSample );
			int descriptionTextBoxMaxChars = 0;
			if ( type == CustomsContentType.Other )
			{
				descriptionTextBoxMaxChars = (int)Limits.CustomsContentOtherDescription; // 15
			}
			else
			{
				descriptionTextBoxMaxChars = (int)Limits.CustomsContentDescription; // 60
			}
		   
			textBoxContentDescription.MaxLength = descriptionTextBoxMaxChars;
			// Switching to a type with a shorter limit cuts existing text to the new MaxLength.
			if ( textBoxContentDescription.TextLength > textBoxContentDescription.MaxLength )
			{
				textBoxContentDescription.Text = textBoxContentDescription.Text.Substring( 0,
					textBoxContentDescription.MaxLength );
			}

			textBoxContentDescription.Visible = !showLicenseFields;
			labelContentOrLicense.Text = ( showLicenseFields ) ? "License #:" : "Content Description:";
			textBoxLicense.Visible = showLicenseFields;
			textBoxCertificate.Visible = labelCertificate.Visible = showLicenseFields;
			textBoxInvoice.Visible = labelInvoice.Visible = showLicenseFields;

			// The license and description boxes are both sized and aligned to the ITN box, so they
			// share one slot on screen; e.g. the license box moves from X 254 to 120.
			textBoxLicense.Size = textBoxItn.Size;
			textBoxLicense.Location = new Point( textBoxItn.Location.X, textBoxLicense.Location.Y );

			textBoxContentDescription.Size = textBoxItn.Size;
			textBoxContentDescription.Location = new Point( textBoxItn.Location.X, textBoxContentDescription.Location.Y );
		}

		private void reconnect_Click(object sender, EventArgs e)
		{
			if ( isV2Dialog )
			{
				ReconnectV2WebStore();
			}
		}

		/// <summary>
		/// Opens the store's connect page in a modal browser, then checks whether the store is
		/// enabled: if so the profile is refreshed from the server, otherwise a warning is shown
		/// and the store is removed.
		/// </summary>
		private void ReconnectV2WebStore()
		{
			WebStoreProvider wsp = null;
			bool isV1 = false;
			string storeName = "";
			if ( TargetProfile.Provider is WebStoreProviderV2 )
			{
				wsp = TargetProfile.Provider as WebStoreProviderV2;
			}
			else
			{
				wsp = TargetProfile.Provider as WebStoreProvider;
				isV1 = true;
			}

			string URL = "";
			// The connect URL and display name come from the enabled store type matching the
			// provider's store type; with no match the URL stays empty.
			foreach ( WebStoreTypeV2 wst in ProfileManager.enabled )
			{
				if (wst.WebStoreTypeId == wsp.StoreType)
				{
					URL = wst.WebStoreCreateURL;
					storeName = wst.WebStoreTypeName;
					break;
				}
			}

			string authParam = "TransferAuthenticator=";
			authParam += SmuiApi.GetTransferAuthenticator();
			// Placeholders in the URL template are replaced with the transfer authenticator and
			// client name, and the store id is appended.
			URL = URL.Replace("ShipStationToken=SHIPSTATIONTOKEN",authParam);
			URL = URL.Replace("CLIENTNAME", "winclient");
			URL += "&storeId=" + TargetProfile.ID;

			if ( isV1 )
			{
				ModalBrowser.ShowWebBrowser( this, res.WLS( "EDIT_PROFILE_BROWSER_TITLE" ),
					URL, 950, 610, true );
			}
			else
			{
				string title = "Connect your " + storeName + " Store";
				ModalBrowser.ShowWebBrowser( this, title, URL, 950, 610, false );
			}

			// Checked only after the modal browser closes, so it reflects what happened in that
			// session.
			bool isSwollenLib = wsp.GetWebStore().Enabled;
			if ( isSwollenLib )
			{
				// Refreshes the profile, then adds predefined ship methods.
				TargetProfile.UpdateFromServer();
				TargetProfile.AddPredefinedShipMethods();
			}
			else
			{
				System.Windows.Forms.MessageBox.Show( wsp.GetDisplayPrefix() + "Unable to Reconnect", "Rensarex - Web Store Reconnect", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				// Failure to remove the store is logged and does not stop the pane.
				try
				{
					SmuiApi.LogMessage( "Removing web store ID " + wsp.StoreId );
					wsp.Remove();
				}
				catch ( Exception xe )
				{
					SmuiApi.LogMessage( "Exception when removing store " + wsp.StoreId );
					SmuiApi.LogMessage( xe );
				}
			}
		}

		private void buttonPourCustomize_Click( object sender, EventArgs e )
		{
			// The customize dialog opens only when return labels are enabled; its result is not
			// used here.
			if (isPourEnabled)
			{
				PourUI.CustomizeReturnLabel dlg = new PourUI.CustomizeReturnLabel();
				dlg.ShowDialog();
			}
		}

		private void checkBoxHiddenPostage_MouseHover( object sender, EventArgs e )
		{
			string message = "This setting hides the label cost on the printed label. This is strongly recommended and can improve deliverability.";
			this.toolTip.Show( message, this.checkBoxHiddenPostage, ProfileOptions.toolTipDuration );
		}

		private void labelHiddenPostage_MouseHover( object sender, EventArgs e )
		{
			checkBoxHiddenPostage_MouseHover(sender,e);
		}

		private void comboAddressBook_MouseHover( object sender, EventArgs e )
		{
			ShowAddressBookToolTip();
		}

		private void label4_MouseHover( object sender, EventArgs e )
		{
			ShowAddressBookToolTip();
		}

		private void ShowAddressBookToolTip()
		{
			// The explanation tooltip appears only for Amazon profiles, where the address book
			// combo is disabled.
			if ( isAmazon )
			{
				string message = "Per Amazon policy, addresses imported with Amazon orders cannot be automatically saved to the Address Book.";
				this.toolTip.Show( message, this.comboAddressBook, ProfileOptions.toolTipDuration );
			}
		}

		private void groupBoxAddressBook_MouseHover( object sender, EventArgs e )
		{
			ShowAddressBookToolTip();
		}

		#endregion --- Local GuiEventHandlers ---

		#region --- Windows Form Designer generated code ---

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container, which owns the tooltip, before the base class
			// cleans up.
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem( new string[] {
				"Expedited",
				"2 Days"}, -1 );
			System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem( new string[] {
				"Express",
				"Priority Mail Express",
				"Priority Mail Express"}, -1 );
			System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem( new string[] {
				"Fast",
				"1 Day",
				"1 Day",
				"1 Day"}, -1 );
			System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem( new string[] {
				"Priority",
				"Priority Mail",
				"Priority Mail"}, -1 );
			System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem( new string[] {
				"Rush",
				"1 Day",
				"1 Day",
				"1 Day"}, -1 );
			this.groupBoxDefaultReturnAddress = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.labelMeterAddressTextLines = new System.Windows.Forms.Label();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.textBoxReturnAddress = new System.Windows.Forms.TextBox();
			this.radioButtonUseBelowAddress = new System.Windows.Forms.RadioButton();
			this.radioButtonUsePostageMeterAddress = new System.Windows.Forms.RadioButton();
			this.checkBoxSendEmailNotification = new System.Windows.Forms.CheckBox();
			this.labelHiddenPostage = new System.Windows.Forms.Label();
			this.labelSendEmailNotifications = new System.Windows.Forms.Label();
			this.checkBoxHiddenPostage = new System.Windows.Forms.CheckBox();
			this.textBoxSenderPhone = new System.Windows.Forms.MaskedTextBox();
			this.labelSetGraphic = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip( this.components );
			this.groupBoxPackingSlip = new System.Windows.Forms.GroupBox();
			this.labelPackingSlipCompanyNameStatus = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxPackingSlipCompanyName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.labelPackingSlipMessageStatus = new System.Windows.Forms.Label();
			this.textBoxPackingSlipMessage = new System.Windows.Forms.TextBox();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPageGeneral = new System.Windows.Forms.TabPage();
			this.groupBoxReturnLabels = new System.Windows.Forms.GroupBox();
			this.buttonPourCustomize = new System.Windows.Forms.Button();
			this.labelPourDescription = new System.Windows.Forms.Label();
			this.comboBoxPourType = new System.Windows.Forms.ComboBox();
			this.buttonReconnect = new System.Windows.Forms.Button();
			this.textboxProfileName = new ReadOnlyTextBox();
			this.labelProfileName = new System.Windows.Forms.Label();
			this.groupBoxAddressBook = new System.Windows.Forms.GroupBox();
			this.labelAddressBook = new System.Windows.Forms.Label();
			this.comboAddressBook = new System.Windows.Forms.ComboBox();
			this.groupBoxNotifications = new System.Windows.Forms.GroupBox();
			this.labelPostback = new System.Windows.Forms.Label();
			this.checkBoxPostback = new System.Windows.Forms.CheckBox();
			this.groupBoxLabelOptions = new System.Windows.Forms.GroupBox();
			this.buttonGraphicSelect = new System.Windows.Forms.Button();
			this.tabPageSenderInformation = new System.Windows.Forms.TabPage();
			this.groupBoxPhoneFax = new System.Windows.Forms.GroupBox();
			this.tabPagePackingSlip = new System.Windows.Forms.TabPage();
			this.tabPageCustoms = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.textBoxLicense = new System.Windows.Forms.TextBox();
			this.textBoxInvoice = new System.Windows.Forms.TextBox();
			this.labelInvoice = new System.Windows.Forms.Label();
			this.textBoxCertificate = new System.Windows.Forms.TextBox();
			this.labelCertificate = new System.Windows.Forms.Label();
			this.textBoxContentDescription = new System.Windows.Forms.TextBox();
			this.labelContentOrLicense = new System.Windows.Forms.Label();
			this.comboBoxContentType = new System.Windows.Forms.ComboBox();
			this.labelContentType = new System.Windows.Forms.Label();
			this.textBoxItn = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.checkBoxNonDelivery = new System.Windows.Forms.CheckBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.comboBoxCountryOfOrigin = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.textBoxHsTariff = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.comboBoxContentInfo = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.tabPageShipMethods = new System.Windows.Forms.TabPage();
			this.groupBoxShipMethods = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.buttonDeleteShipMethod = new System.Windows.Forms.Button();
			this.buttonEditShipMethod = new System.Windows.Forms.Button();
			this.buttonAddShipMethod = new System.Windows.Forms.Button();
			this.listViewShipMethods = new System.Windows.Forms.ListView();
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDomestic = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderInternational = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderMilitary = new System.Windows.Forms.ColumnHeader();
			this.groupBoxPrferences = new System.Windows.Forms.GroupBox();
			this.comboBoxDataCalculation = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.checkBoxApplyOnImport = new System.Windows.Forms.CheckBox();
			this.checkBoxHideMismatchedMailClasses = new System.Windows.Forms.CheckBox();
			this.checkBoxHideUnmatchingBoxes = new System.Windows.Forms.CheckBox();
			this.panel1.SuspendLayout();
			this.groupBoxDefaultReturnAddress.SuspendLayout();
			this.groupBoxPackingSlip.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPageGeneral.SuspendLayout();
			this.groupBoxReturnLabels.SuspendLayout();
			this.groupBoxAddressBook.SuspendLayout();
			this.groupBoxNotifications.SuspendLayout();
			this.groupBoxLabelOptions.SuspendLayout();
			this.tabPageSenderInformation.SuspendLayout();
			this.groupBoxPhoneFax.SuspendLayout();
			this.tabPagePackingSlip.SuspendLayout();
			this.tabPageCustoms.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabPageShipMethods.SuspendLayout();
			this.groupBoxShipMethods.SuspendLayout();
			this.groupBoxPrferences.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.panel1.Controls.Add( this.tabControl );
			this.panel1.Location = new System.Drawing.Point( 12, 13 );
			this.panel1.Size = new System.Drawing.Size( 439, 435 );
			this.panel1.Controls.SetChildIndex( this.tabControl, 0 );
			this.panel1.Controls.SetChildIndex( this.textBoxWarning, 0 );
			// 
			// textBoxWarning
			// 
			this.textBoxWarning.Location = new System.Drawing.Point( 0, 390 );
			this.textBoxWarning.Size = new System.Drawing.Size( 439, 45 );
			this.textBoxWarning.TabIndex = 3;
			// 
			// groupBoxDefaultReturnAddress
			// 
			this.groupBoxDefaultReturnAddress.Controls.Add( this.label6 );
			this.groupBoxDefaultReturnAddress.Controls.Add( this.labelMeterAddressTextLines );
			this.groupBoxDefaultReturnAddress.Controls.Add( this.textBox2 );
			this.groupBoxDefaultReturnAddress.Controls.Add( this.textBoxReturnAddress );
			this.groupBoxDefaultReturnAddress.Controls.Add( this.radioButtonUseBelowAddress );
			this.groupBoxDefaultReturnAddress.Controls.Add( this.radioButtonUsePostageMeterAddress );
			this.groupBoxDefaultReturnAddress.ForeColor = System.Drawing.Color.Black;
			this.groupBoxDefaultReturnAddress.Location = new System.Drawing.Point( 3, 4 );
			this.groupBoxDefaultReturnAddress.Name = "groupBoxDefaultReturnAddress";
			this.groupBoxDefaultReturnAddress.Size = new System.Drawing.Size( 361, 241 );
			this.groupBoxDefaultReturnAddress.TabIndex = 1;
			this.groupBoxDefaultReturnAddress.TabStop = false;
			this.groupBoxDefaultReturnAddress.Text = "Default Return Address";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point( 43, 206 );
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size( 33, 13 );
			this.label6.TabIndex = 6;
			this.label6.Text = "Note:";
			// 
			// labelMeterAddressTextLines
			// 
			this.labelMeterAddressTextLines.Location = new System.Drawing.Point( 40, 44 );
			this.labelMeterAddressTextLines.Name = "labelMeterAddressTextLines";
			this.labelMeterAddressTextLines.Size = new System.Drawing.Size( 315, 64 );
			this.labelMeterAddressTextLines.TabIndex = 5;
			this.labelMeterAddressTextLines.Text = "[postage meter address]";
			// 
			// textBox2
			// 
			this.textBox2.BackColor = System.Drawing.SystemColors.Window;
			this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox2.Location = new System.Drawing.Point( 77, 205 );
			this.textBox2.Multiline = true;
			this.textBox2.Name = "textBox2";
			this.textBox2.ReadOnly = true;
			this.textBox2.Size = new System.Drawing.Size( 281, 28 );
			this.textBox2.TabIndex = 4;
			this.textBox2.TabStop = false;
			this.textBox2.Text = "If Return Address data is loaded from the Data Source, it will override these default Return Address settings.";
			// 
			// textBoxReturnAddress
			// 
			this.textBoxReturnAddress.Location = new System.Drawing.Point( 40, 134 );
			this.textBoxReturnAddress.Multiline = true;
			this.textBoxReturnAddress.Name = "textBoxReturnAddress";
			this.textBoxReturnAddress.Size = new System.Drawing.Size( 315, 66 );
			this.textBoxReturnAddress.TabIndex = 3;
			// 
			// radioButtonUseBelowAddress
			// 
			this.radioButtonUseBelowAddress.AutoSize = true;
			this.radioButtonUseBelowAddress.ForeColor = System.Drawing.SystemColors.ControlText;
			this.radioButtonUseBelowAddress.Location = new System.Drawing.Point( 22, 111 );
			this.radioButtonUseBelowAddress.Name = "radioButtonUseBelowAddress";
			this.radioButtonUseBelowAddress.Size = new System.Drawing.Size( 120, 17 );
			this.radioButtonUseBelowAddress.TabIndex = 2;
			this.radioButtonUseBelowAddress.TabStop = true;
			this.radioButtonUseBelowAddress.Text = "Use Below Address:";
			this.radioButtonUseBelowAddress.UseVisualStyleBackColor = true;
			// 
			// radioButtonUsePostageMeterAddress
			// 
			this.radioButtonUsePostageMeterAddress.AutoSize = true;
			this.radioButtonUsePostageMeterAddress.ForeColor = System.Drawing.SystemColors.ControlText;
			this.radioButtonUsePostageMeterAddress.Location = new System.Drawing.Point( 22, 20 );
			this.radioButtonUsePostageMeterAddress.Name = "radioButtonUsePostageMeterAddress";
			this.radioButtonUsePostageMeterAddress.Size = new System.Drawing.Size( 160, 17 );
			this.radioButtonUsePostageMeterAddress.TabIndex = 0;
			this.radioButtonUsePostageMeterAddress.TabStop = true;
			this.radioButtonUsePostageMeterAddress.Text = "Use Postage Meter Address:";
			this.radioButtonUsePostageMeterAddress.UseVisualStyleBackColor = true;
			// 
			// checkBoxSendEmailNotification
			// 
			this.checkBoxSendEmailNotification.AutoSize = true;
			this.checkBoxSendEmailNotification.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.checkBoxSendEmailNotification.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.checkBoxSendEmailNotification.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
			this.checkBoxSendEmailNotification.ForeColor = System.Drawing.Color.Black;
			this.checkBoxSendEmailNotification.Location = new System.Drawing.Point( 133, 16 );
			this.checkBoxSendEmailNotification.Name = "checkBoxSendEmailNotification";
			this.checkBoxSendEmailNotification.Size = new System.Drawing.Size( 137, 17 );
			this.checkBoxSendEmailNotification.TabIndex = 12;
			this.checkBoxSendEmailNotification.Text = "Send email notifications";
			this.checkBoxSendEmailNotification.UseVisualStyleBackColor = true;
			// 
			// labelHiddenPostage
			// 
			this.labelHiddenPostage.AutoSize = true;
			this.labelHiddenPostage.ForeColor = System.Drawing.Color.Black;
			this.labelHiddenPostage.Location = new System.Drawing.Point( 9, 57 );
			this.labelHiddenPostage.Name = "labelHiddenPostage";
			this.labelHiddenPostage.Size = new System.Drawing.Size( 86, 13 );
			this.labelHiddenPostage.TabIndex = 9;
			this.labelHiddenPostage.Text = "Hidden Postage:";
			this.labelHiddenPostage.MouseHover += new System.EventHandler( this.labelHiddenPostage_MouseHover );
			// 
			// labelSendEmailNotifications
			// 
			this.labelSendEmailNotifications.AutoSize = true;
			this.labelSendEmailNotifications.ForeColor = System.Drawing.Color.Black;
			this.labelSendEmailNotifications.Location = new System.Drawing.Point( 9, 17 );
			this.labelSendEmailNotifications.Name = "labelSendEmailNotifications";
			this.labelSendEmailNotifications.Size = new System.Drawing.Size( 35, 13 );
			this.labelSendEmailNotifications.TabIndex = 11;
			this.labelSendEmailNotifications.Text = "Email:";
			// 
			// checkBoxHiddenPostage
			// 
			this.checkBoxHiddenPostage.AutoSize = true;
			this.checkBoxHiddenPostage.Checked = true;
			this.checkBoxHiddenPostage.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxHiddenPostage.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
			this.checkBoxHiddenPostage.ForeColor = System.Drawing.Color.Black;
			this.checkBoxHiddenPostage.Location = new System.Drawing.Point( 133, 56 );
			this.checkBoxHiddenPostage.Name = "checkBoxHiddenPostage";
			this.checkBoxHiddenPostage.Size = new System.Drawing.Size( 118, 17 );
			this.checkBoxHiddenPostage.TabIndex = 10;
			this.checkBoxHiddenPostage.Text = "Hide postage value";
			this.checkBoxHiddenPostage.UseVisualStyleBackColor = true;
			this.checkBoxHiddenPostage.CheckedChanged += new System.EventHandler( this.checkBoxHiddenPostage_CheckedChanged );
			this.checkBoxHiddenPostage.MouseHover += new System.EventHandler( this.checkBoxHiddenPostage_MouseHover );
			// 
			// textBoxSenderPhone
			// 
			this.textBoxSenderPhone.Location = new System.Drawing.Point( 113, 21 );
			this.textBoxSenderPhone.Mask = "(999) 000-0000";
			this.textBoxSenderPhone.Name = "textBoxSenderPhone";
			this.textBoxSenderPhone.Size = new System.Drawing.Size( 84, 20 );
			this.textBoxSenderPhone.TabIndex = 6;
			// 
			// labelSetGraphic
			// 
			this.labelSetGraphic.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
			this.labelSetGraphic.ForeColor = System.Drawing.Color.Black;
			this.labelSetGraphic.Location = new System.Drawing.Point( 9, 22 );
			this.labelSetGraphic.Name = "labelSetGraphic";
			this.labelSetGraphic.Size = new System.Drawing.Size( 109, 35 );
			this.labelSetGraphic.TabIndex = 8;
			this.labelSetGraphic.Text = "Return Address Graphic:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point( 19, 24 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 88, 13 );
			this.label1.TabIndex = 5;
			this.label1.Text = "Sender Phone #:";
			// 
			// groupBoxPackingSlip
			// 
			this.groupBoxPackingSlip.Controls.Add( this.labelPackingSlipCompanyNameStatus );
			this.groupBoxPackingSlip.Controls.Add( this.label3 );
			this.groupBoxPackingSlip.Controls.Add( this.textBoxPackingSlipCompanyName );
			this.groupBoxPackingSlip.Controls.Add( this.label2 );
			this.groupBoxPackingSlip.Controls.Add( this.labelPackingSlipMessageStatus );
			this.groupBoxPackingSlip.Controls.Add( this.textBoxPackingSlipMessage );
			this.groupBoxPackingSlip.Location = new System.Drawing.Point( 3, 4 );
			this.groupBoxPackingSlip.Name = "groupBoxPackingSlip";
			this.groupBoxPackingSlip.Size = new System.Drawing.Size( 361, 190 );
			this.groupBoxPackingSlip.TabIndex = 2;
			this.groupBoxPackingSlip.TabStop = false;
			this.groupBoxPackingSlip.Text = "Packing Slip";
			// 
			// labelPackingSlipCompanyNameStatus
			// 
			this.labelPackingSlipCompanyNameStatus.AutoSize = true;
			this.labelPackingSlipCompanyNameStatus.Location = new System.Drawing.Point( 230, 60 );
			this.labelPackingSlipCompanyNameStatus.Name = "labelPackingSlipCompanyNameStatus";
			this.labelPackingSlipCompanyNameStatus.Size = new System.Drawing.Size( 125, 13 );
			this.labelPackingSlipCompanyNameStatus.TabIndex = 3;
			this.labelPackingSlipCompanyNameStatus.Text = "nnn Characters Available";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point( 8, 78 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 50, 13 );
			this.label3.TabIndex = 4;
			this.label3.Text = "Message";
			// 
			// textBoxPackingSlipCompanyName
			// 
			this.textBoxPackingSlipCompanyName.Location = new System.Drawing.Point( 11, 37 );
			this.textBoxPackingSlipCompanyName.MaxLength = 40;
			this.textBoxPackingSlipCompanyName.Name = "textBoxPackingSlipCompanyName";
			this.textBoxPackingSlipCompanyName.Size = new System.Drawing.Size( 344, 20 );
			this.textBoxPackingSlipCompanyName.TabIndex = 1;
			this.textBoxPackingSlipCompanyName.TextChanged += new System.EventHandler( this.textBoxPackingSlipCompanyName_TextChanged );
			this.textBoxPackingSlipCompanyName.MouseHover += new System.EventHandler( this.textBoxPackingSlipCompanyName_MouseHover );
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point( 8, 21 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 220, 13 );
			this.label2.TabIndex = 0;
			this.label2.Text = "Company Name (8.5\" x 11\" packing slip only)";
			// 
			// labelPackingSlipMessageStatus
			// 
			this.labelPackingSlipMessageStatus.AutoSize = true;
			this.labelPackingSlipMessageStatus.Location = new System.Drawing.Point( 230, 160 );
			this.labelPackingSlipMessageStatus.Name = "labelPackingSlipMessageStatus";
			this.labelPackingSlipMessageStatus.Size = new System.Drawing.Size( 125, 13 );
			this.labelPackingSlipMessageStatus.TabIndex = 6;
			this.labelPackingSlipMessageStatus.Text = "nnn Characters Available";
			// 
			// textBoxPackingSlipMessage
			// 
			this.textBoxPackingSlipMessage.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
			this.textBoxPackingSlipMessage.ForeColor = System.Drawing.SystemColors.WindowText;
			this.textBoxPackingSlipMessage.Location = new System.Drawing.Point( 11, 95 );
			this.textBoxPackingSlipMessage.MaxLength = 160;
			this.textBoxPackingSlipMessage.Multiline = true;
			this.textBoxPackingSlipMessage.Name = "textBoxPackingSlipMessage";
			this.textBoxPackingSlipMessage.Size = new System.Drawing.Size( 344, 62 );
			this.textBoxPackingSlipMessage.TabIndex = 5;
			this.textBoxPackingSlipMessage.TextChanged += new System.EventHandler( this.textBoxPackingSlipMessage_TextChanged );
			this.textBoxPackingSlipMessage.Enter += new System.EventHandler( this.textBoxPackingSlipMessage_Enter );
			this.textBoxPackingSlipMessage.KeyDown += new System.Windows.Forms.KeyEventHandler( this.textBoxPackingSlipMessage_KeyDown );
			this.textBoxPackingSlipMessage.Leave += new System.EventHandler( this.textBoxPackingSlipMessage_Leave );
			// 
			// tabControl
			// 
			this.tabControl.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.tabControl.Controls.Add( this.tabPageGeneral );
			this.tabControl.Controls.Add( this.tabPageSenderInformation );
			this.tabControl.Controls.Add( this.tabPagePackingSlip );
			this.tabControl.Controls.Add( this.tabPageCustoms );
			this.tabControl.Controls.Add( this.tabPageShipMethods );
			this.tabControl.Location = new System.Drawing.Point( 0, 4 );
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size( 436, 381 );
			this.tabControl.TabIndex = 4;
			this.tabControl.Selected += new System.Windows.Forms.TabControlEventHandler( this.tabControl_Selected );
			// 
			// tabPageGeneral
			// 
			this.tabPageGeneral.Controls.Add( this.groupBoxReturnLabels );
			this.tabPageGeneral.Controls.Add( this.buttonReconnect );
			this.tabPageGeneral.Controls.Add( this.textboxProfileName );
			this.tabPageGeneral.Controls.Add( this.labelProfileName );
			this.tabPageGeneral.Controls.Add( this.groupBoxAddressBook );
			this.tabPageGeneral.Controls.Add( this.groupBoxNotifications );
			this.tabPageGeneral.Controls.Add( this.groupBoxLabelOptions );
			this.tabPageGeneral.Location = new System.Drawing.Point( 4, 22 );
			this.tabPageGeneral.Name = "tabPageGeneral";
			this.tabPageGeneral.Padding = new System.Windows.Forms.Padding( 3 );
			this.tabPageGeneral.Size = new System.Drawing.Size( 428, 355 );
			this.tabPageGeneral.TabIndex = 0;
			this.tabPageGeneral.Text = "General";
			this.tabPageGeneral.UseVisualStyleBackColor = true;
			// 
			// groupBoxReturnLabels
			// 
			this.groupBoxReturnLabels.Controls.Add( this.buttonPourCustomize );
			this.groupBoxReturnLabels.Controls.Add( this.labelPourDescription );
			this.groupBoxReturnLabels.Controls.Add( this.comboBoxPourType );
			this.groupBoxReturnLabels.Location = new System.Drawing.Point( 3, 266 );
			this.groupBoxReturnLabels.Name = "groupBoxReturnLabels";
			this.groupBoxReturnLabels.Size = new System.Drawing.Size( 399, 83 );
			this.groupBoxReturnLabels.TabIndex = 20;
			this.groupBoxReturnLabels.TabStop = false;
			this.groupBoxReturnLabels.Text = "Return Labels";
			// 
			// buttonPourCustomize
			// 
			this.buttonPourCustomize.Location = new System.Drawing.Point( 9, 54 );
			this.buttonPourCustomize.Name = "buttonPourCustomize";
			this.buttonPourCustomize.Size = new System.Drawing.Size( 75, 23 );
			this.buttonPourCustomize.TabIndex = 2;
			this.buttonPourCustomize.Text = "Customize...";
			this.buttonPourCustomize.UseVisualStyleBackColor = true;
			this.buttonPourCustomize.Click += new System.EventHandler( this.buttonPourCustomize_Click );
			// 
			// labelPourDescription
			// 
			this.labelPourDescription.AutoSize = true;
			this.labelPourDescription.Location = new System.Drawing.Point( 171, 25 );
			this.labelPourDescription.Name = "labelPourDescription";
			this.labelPourDescription.Size = new System.Drawing.Size( 213, 13 );
			this.labelPourDescription.TabIndex = 1;
			this.labelPourDescription.Text = "label included by default for domestic orders";
			// 
			// comboBoxPourType
			// 
			this.comboBoxPourType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPourType.FormattingEnabled = true;
			this.comboBoxPourType.Items.AddRange( new object[] {
				"No Return Service"} );
			this.comboBoxPourType.Location = new System.Drawing.Point( 9, 22 );
			this.comboBoxPourType.Name = "comboBoxPourType";
			this.comboBoxPourType.Size = new System.Drawing.Size( 156, 21 );
			this.comboBoxPourType.TabIndex = 0;
			// 
			// buttonReconnect
			// 
			this.buttonReconnect.Location = new System.Drawing.Point( 280, 9 );
			this.buttonReconnect.Name = "buttonReconnect";
			this.buttonReconnect.Size = new System.Drawing.Size( 84, 23 );
			this.buttonReconnect.TabIndex = 22;
			this.buttonReconnect.Text = "Reconnect...";
			this.buttonReconnect.UseVisualStyleBackColor = true;
			this.buttonReconnect.Click += new System.EventHandler( this.reconnect_Click );
			// 
			// textboxProfileName
			// 
			this.textboxProfileName.BackColor = System.Drawing.Color.White;
			this.textboxProfileName.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.textboxProfileName.Location = new System.Drawing.Point( 88, 11 );
			this.textboxProfileName.Name = "textboxProfileName";
			this.textboxProfileName.ReadOnly = true;
			this.textboxProfileName.Size = new System.Drawing.Size( 186, 20 );
			this.textboxProfileName.TabIndex = 21;
			// 
			// labelProfileName
			// 
			this.labelProfileName.AutoSize = true;
			this.labelProfileName.Location = new System.Drawing.Point( 10, 13 );
			this.labelProfileName.Name = "labelProfileName";
			this.labelProfileName.Size = new System.Drawing.Size( 70, 13 );
			this.labelProfileName.TabIndex = 20;
			this.labelProfileName.Text = "Profile Name:";
			// 
			// groupBoxAddressBook
			// 
			this.groupBoxAddressBook.Controls.Add( this.labelAddressBook );
			this.groupBoxAddressBook.Controls.Add( this.comboAddressBook );
			this.groupBoxAddressBook.Location = new System.Drawing.Point( 3, 204 );
			this.groupBoxAddressBook.Name = "groupBoxAddressBook";
			this.groupBoxAddressBook.Size = new System.Drawing.Size( 399, 56 );
			this.groupBoxAddressBook.TabIndex = 19;
			this.groupBoxAddressBook.TabStop = false;
			this.groupBoxAddressBook.Text = "Address Book";
			this.groupBoxAddressBook.MouseHover += new System.EventHandler( this.groupBoxAddressBook_MouseHover );
			// 
			// labelAddressBook
			// 
			this.labelAddressBook.AutoSize = true;
			this.labelAddressBook.Location = new System.Drawing.Point( 19, 22 );
			this.labelAddressBook.Name = "labelAddressBook";
			this.labelAddressBook.Size = new System.Drawing.Size( 76, 13 );
			this.labelAddressBook.TabIndex = 1;
			this.labelAddressBook.Text = "Address Book:";
			this.labelAddressBook.MouseHover += new System.EventHandler( this.label4_MouseHover );
			// 
			// comboAddressBook
			// 
			this.comboAddressBook.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboAddressBook.FormattingEnabled = true;
			this.comboAddressBook.Items.AddRange( new object[] {
				"Do not save records to address book",
				"Save only if order is printed",
				"Save all records"} );
			this.comboAddressBook.Location = new System.Drawing.Point( 133, 19 );
			this.comboAddressBook.Name = "comboAddressBook";
			this.comboAddressBook.Size = new System.Drawing.Size( 222, 21 );
			this.comboAddressBook.TabIndex = 0;
			this.comboAddressBook.MouseHover += new System.EventHandler( this.comboAddressBook_MouseHover );
			// 
			// groupBoxNotifications
			// 
			this.groupBoxNotifications.Controls.Add( this.labelPostback );
			this.groupBoxNotifications.Controls.Add( this.checkBoxPostback );
			this.groupBoxNotifications.Controls.Add( this.labelSendEmailNotifications );
			this.groupBoxNotifications.Controls.Add( this.checkBoxSendEmailNotification );
			this.groupBoxNotifications.Location = new System.Drawing.Point( 3, 122 );
			this.groupBoxNotifications.Name = "groupBoxNotifications";
			this.groupBoxNotifications.Size = new System.Drawing.Size( 399, 79 );
			this.groupBoxNotifications.TabIndex = 18;
			this.groupBoxNotifications.TabStop = false;
			this.groupBoxNotifications.Text = "Notifications";
			// 
			// labelPostback
			// 
			this.labelPostback.AutoSize = true;
			this.labelPostback.ForeColor = System.Drawing.Color.Black;
			this.labelPostback.Location = new System.Drawing.Point( 9, 46 );
			this.labelPostback.Name = "labelPostback";
			this.labelPostback.Size = new System.Drawing.Size( 55, 13 );
			this.labelPostback.TabIndex = 16;
			this.labelPostback.Text = "Postback:";
			// 
			// checkBoxPostback
			// 
			this.checkBoxPostback.AutoEllipsis = true;
			this.checkBoxPostback.ForeColor = System.Drawing.Color.Black;
			this.checkBoxPostback.Location = new System.Drawing.Point( 133, 36 );
			this.checkBoxPostback.Name = "checkBoxPostback";
			this.checkBoxPostback.Size = new System.Drawing.Size( 188, 34 );
			this.checkBoxPostback.TabIndex = 15;
			this.checkBoxPostback.Text = "Postback order details when manually marking as printed";
			this.checkBoxPostback.UseVisualStyleBackColor = true;
			this.checkBoxPostback.CheckedChanged += new System.EventHandler( this.checkBoxPostback_CheckedChanged );
			// 
			// groupBoxLabelOptions
			// 
			this.groupBoxLabelOptions.Controls.Add( this.buttonGraphicSelect );
			this.groupBoxLabelOptions.Controls.Add( this.labelSetGraphic );
			this.groupBoxLabelOptions.Controls.Add( this.labelHiddenPostage );
			this.groupBoxLabelOptions.Controls.Add( this.checkBoxHiddenPostage );
			this.groupBoxLabelOptions.Location = new System.Drawing.Point( 3, 37 );
			this.groupBoxLabelOptions.Name = "groupBoxLabelOptions";
			this.groupBoxLabelOptions.Size = new System.Drawing.Size( 399, 82 );
			this.groupBoxLabelOptions.TabIndex = 17;
			this.groupBoxLabelOptions.TabStop = false;
			this.groupBoxLabelOptions.Text = "Label Options";
			// 
			// buttonGraphicSelect
			// 
			this.buttonGraphicSelect.Location = new System.Drawing.Point( 133, 17 );
			this.buttonGraphicSelect.Name = "buttonGraphicSelect";
			this.buttonGraphicSelect.Size = new System.Drawing.Size( 75, 23 );
			this.buttonGraphicSelect.TabIndex = 9;
			this.buttonGraphicSelect.Text = "Upload...";
			this.buttonGraphicSelect.UseVisualStyleBackColor = true;
			this.buttonGraphicSelect.Click += new System.EventHandler( this.buttonGraphicSelect_Click );
			// 
			// tabPageSenderInformation
			// 
			this.tabPageSenderInformation.Controls.Add( this.groupBoxPhoneFax );
			this.tabPageSenderInformation.Controls.Add( this.groupBoxDefaultReturnAddress );
			this.tabPageSenderInformation.Location = new System.Drawing.Point( 4, 22 );
			this.tabPageSenderInformation.Name = "tabPageSenderInformation";
			this.tabPageSenderInformation.Padding = new System.Windows.Forms.Padding( 3 );
			this.tabPageSenderInformation.Size = new System.Drawing.Size( 428, 355 );
			this.tabPageSenderInformation.TabIndex = 1;
			this.tabPageSenderInformation.Text = "Sender Information";
			this.tabPageSenderInformation.UseVisualStyleBackColor = true;
			// 
			// groupBoxPhoneFax
			// 
			this.groupBoxPhoneFax.Controls.Add( this.textBoxSenderPhone );
			this.groupBoxPhoneFax.Controls.Add( this.label1 );
			this.groupBoxPhoneFax.Location = new System.Drawing.Point( 3, 260 );
			this.groupBoxPhoneFax.Name = "groupBoxPhoneFax";
			this.groupBoxPhoneFax.Size = new System.Drawing.Size( 361, 81 );
			this.groupBoxPhoneFax.TabIndex = 2;
			this.groupBoxPhoneFax.TabStop = false;
			this.groupBoxPhoneFax.Text = "Phone";
			// 
			// tabPagePackingSlip
			// 
			this.tabPagePackingSlip.Controls.Add( this.groupBoxPackingSlip );
			this.tabPagePackingSlip.Location = new System.Drawing.Point( 4, 22 );
			this.tabPagePackingSlip.Name = "tabPagePackingSlip";
			this.tabPagePackingSlip.Size = new System.Drawing.Size( 428, 355 );
			this.tabPagePackingSlip.TabIndex = 2;
			this.tabPagePackingSlip.Text = "Packing Slip";
			this.tabPagePackingSlip.UseVisualStyleBackColor = true;
			// 
			// tabPageCustoms
			// 
			this.tabPageCustoms.Controls.Add( this.groupBox2 );
			this.tabPageCustoms.Controls.Add( this.groupBox1 );
			this.tabPageCustoms.Location = new System.Drawing.Point( 4, 22 );
			this.tabPageCustoms.Name = "tabPageCustoms";
			this.tabPageCustoms.Size = new System.Drawing.Size( 428, 355 );
			this.tabPageCustoms.TabIndex = 4;
			this.tabPageCustoms.Text = "Customs";
			this.tabPageCustoms.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add( this.textBoxLicense );
			this.groupBox2.Controls.Add( this.textBoxInvoice );
			this.groupBox2.Controls.Add( this.labelInvoice );
			this.groupBox2.Controls.Add( this.textBoxCertificate );
			this.groupBox2.Controls.Add( this.labelCertificate );
			this.groupBox2.Controls.Add( this.textBoxContentDescription );
			this.groupBox2.Controls.Add( this.labelContentOrLicense );
			this.groupBox2.Controls.Add( this.comboBoxContentType );
			this.groupBox2.Controls.Add( this.labelContentType );
			this.groupBox2.Controls.Add( this.textBoxItn );
			this.groupBox2.Controls.Add( this.label13 );
			this.groupBox2.Controls.Add( this.checkBoxNonDelivery );
			this.groupBox2.Controls.Add( this.label12 );
			this.groupBox2.Controls.Add( this.label11 );
			this.groupBox2.Location = new System.Drawing.Point( 3, 120 );
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size( 449, 233 );
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Order-Level";
			// 
			// textBoxLicense
			// 
			this.textBoxLicense.Location = new System.Drawing.Point( 254, 148 );
			this.textBoxLicense.Name = "textBoxLicense";
			this.textBoxLicense.Size = new System.Drawing.Size( 141, 20 );
			this.textBoxLicense.TabIndex = 9;
			// 
			// textBoxInvoice
			// 
			this.textBoxInvoice.Location = new System.Drawing.Point( 120, 206 );
			this.textBoxInvoice.Name = "textBoxInvoice";
			this.textBoxInvoice.Size = new System.Drawing.Size( 275, 20 );
			this.textBoxInvoice.TabIndex = 13;
			// 
			// labelInvoice
			// 
			this.labelInvoice.AutoSize = true;
			this.labelInvoice.Location = new System.Drawing.Point( 7, 209 );
			this.labelInvoice.Name = "labelInvoice";
			this.labelInvoice.Size = new System.Drawing.Size( 55, 13 );
			this.labelInvoice.TabIndex = 12;
			this.labelInvoice.Text = "Invoice #:";
			// 
			// textBoxCertificate
			// 
			this.textBoxCertificate.Location = new System.Drawing.Point( 120, 178 );
			this.textBoxCertificate.Name = "textBoxCertificate";
			this.textBoxCertificate.Size = new System.Drawing.Size( 275, 20 );
			this.textBoxCertificate.TabIndex = 11;
			// 
			// labelCertificate
			// 
			this.labelCertificate.AutoSize = true;
			this.labelCertificate.Location = new System.Drawing.Point( 7, 181 );
			this.labelCertificate.Name = "labelCertificate";
			this.labelCertificate.Size = new System.Drawing.Size( 67, 13 );
			this.labelCertificate.TabIndex = 10;
			this.labelCertificate.Text = "Certificate #:";
			// 
			// textBoxContentDescription
			// 
			this.textBoxContentDescription.Location = new System.Drawing.Point( 120, 148 );
			this.textBoxContentDescription.Name = "textBoxContentDescription";
			this.textBoxContentDescription.Size = new System.Drawing.Size( 128, 20 );
			this.textBoxContentDescription.TabIndex = 8;
			// 
			// labelContentOrLicense
			// 
			this.labelContentOrLicense.AutoSize = true;
			this.labelContentOrLicense.Location = new System.Drawing.Point( 7, 151 );
			this.labelContentOrLicense.Name = "labelContentOrLicense";
			this.labelContentOrLicense.Size = new System.Drawing.Size( 103, 13 );
			this.labelContentOrLicense.TabIndex = 7;
			this.labelContentOrLicense.Text = "Content Description:";
			// 
			// comboBoxContentType
			// 
			this.comboBoxContentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxContentType.FormattingEnabled = true;
			this.comboBoxContentType.Items.AddRange( new object[] {
				"<Ask each time>",
				"Commercial Sample",
				"Document",
				"Gift",
				"Donation",
				"Humanitarian Donation",
				"Merchandise",
				"Return Goods",
				"Other"} );
			this.comboBoxContentType.Location = new System.Drawing.Point( 120, 112 );
			this.comboBoxContentType.Name = "comboBoxContentType";
			this.comboBoxContentType.Size = new System.Drawing.Size( 275, 21 );
			this.comboBoxContentType.TabIndex = 6;
			this.comboBoxContentType.SelectedIndexChanged += new System.EventHandler( this.comboBoxContentType_SelectedIndexChanged );
			// 
			// labelContentType
			// 
			this.labelContentType.AutoSize = true;
			this.labelContentType.Location = new System.Drawing.Point( 6, 115 );
			this.labelContentType.Name = "labelContentType";
			this.labelContentType.Size = new System.Drawing.Size( 74, 13 );
			this.labelContentType.TabIndex = 5;
			this.labelContentType.Text = "Content Type:";
			// 
			// textBoxItn
			// 
			this.textBoxItn.Location = new System.Drawing.Point( 120, 77 );
			this.textBoxItn.Name = "textBoxItn";
			this.textBoxItn.Size = new System.Drawing.Size( 275, 20 );
			this.textBoxItn.TabIndex = 4;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point( 7, 80 );
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size( 28, 13 );
			this.label13.TabIndex = 3;
			this.label13.Text = "ITN:";
			// 
			// checkBoxNonDelivery
			// 
			this.checkBoxNonDelivery.AutoSize = true;
			this.checkBoxNonDelivery.Location = new System.Drawing.Point( 120, 45 );
			this.checkBoxNonDelivery.Name = "checkBoxNonDelivery";
			this.checkBoxNonDelivery.Size = new System.Drawing.Size( 173, 17 );
			this.checkBoxNonDelivery.TabIndex = 2;
			this.checkBoxNonDelivery.Text = "Return to sender if non-delivery";
			this.checkBoxNonDelivery.UseVisualStyleBackColor = true;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point( 7, 46 );
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size( 71, 13 );
			this.label12.TabIndex = 1;
			this.label12.Text = "Non-Delivery:";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
			this.label11.Location = new System.Drawing.Point( 6, 17 );
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size( 421, 13 );
			this.label11.TabIndex = 0;
			this.label11.Text = "When information is not imported, apply the following default values to the customs form:";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add( this.comboBoxCountryOfOrigin );
			this.groupBox1.Controls.Add( this.label10 );
			this.groupBox1.Controls.Add( this.textBoxHsTariff );
			this.groupBox1.Controls.Add( this.label9 );
			this.groupBox1.Controls.Add( this.comboBoxContentInfo );
			this.groupBox1.Controls.Add( this.label7 );
			this.groupBox1.Location = new System.Drawing.Point( 3, 4 );
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size( 449, 110 );
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Item-Level";
			// 
			// comboBoxCountryOfOrigin
			// 
			this.comboBoxCountryOfOrigin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCountryOfOrigin.FormattingEnabled = true;
			this.comboBoxCountryOfOrigin.Location = new System.Drawing.Point( 120, 77 );
			this.comboBoxCountryOfOrigin.Name = "comboBoxCountryOfOrigin";
			this.comboBoxCountryOfOrigin.Size = new System.Drawing.Size( 275, 21 );
			this.comboBoxCountryOfOrigin.TabIndex = 5;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point( 6, 80 );
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size( 88, 13 );
			this.label10.TabIndex = 4;
			this.label10.Text = "Country of Origin:";
			// 
			// textBoxHsTariff
			// 
			this.textBoxHsTariff.Location = new System.Drawing.Point( 120, 48 );
			this.textBoxHsTariff.Name = "textBoxHsTariff";
			this.textBoxHsTariff.Size = new System.Drawing.Size( 275, 20 );
			this.textBoxHsTariff.TabIndex = 3;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point( 6, 51 );
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size( 52, 13 );
			this.label9.TabIndex = 2;
			this.label9.Text = "HS Tariff:";
			// 
			// comboBoxContentInfo
			// 
			this.comboBoxContentInfo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxContentInfo.FormattingEnabled = true;
			this.comboBoxContentInfo.Items.AddRange( new object[] {
				"Derive from items in order",
				"Set Manually"} );
			this.comboBoxContentInfo.Location = new System.Drawing.Point( 120, 18 );
			this.comboBoxContentInfo.Name = "comboBoxContentInfo";
			this.comboBoxContentInfo.Size = new System.Drawing.Size( 275, 21 );
			this.comboBoxContentInfo.TabIndex = 1;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point( 7, 21 );
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size( 67, 13 );
			this.label7.TabIndex = 0;
			this.label7.Text = "Content info:";
			// 
			// tabPageShipMethods
			// 
			this.tabPageShipMethods.Controls.Add( this.groupBoxShipMethods );
			this.tabPageShipMethods.Controls.Add( this.groupBoxPrferences );
			this.tabPageShipMethods.Location = new System.Drawing.Point( 4, 22 );
			this.tabPageShipMethods.Name = "tabPageShipMethods";
			this.tabPageShipMethods.Size = new System.Drawing.Size( 428, 355 );
			this.tabPageShipMethods.TabIndex = 3;
			this.tabPageShipMethods.Text = "Ship Methods";
			this.tabPageShipMethods.UseVisualStyleBackColor = true;
			// 
			// groupBoxShipMethods
			// 
			this.groupBoxShipMethods.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.groupBoxShipMethods.Controls.Add( this.label5 );
			this.groupBoxShipMethods.Controls.Add( this.buttonDeleteShipMethod );
			this.groupBoxShipMethods.Controls.Add( this.buttonEditShipMethod );
			this.groupBoxShipMethods.Controls.Add( this.buttonAddShipMethod );
			this.groupBoxShipMethods.Controls.Add( this.listViewShipMethods );
			this.groupBoxShipMethods.Location = new System.Drawing.Point( 3, 4 );
			this.groupBoxShipMethods.Name = "groupBoxShipMethods";
			this.groupBoxShipMethods.Size = new System.Drawing.Size( 422, 223 );
			this.groupBoxShipMethods.TabIndex = 0;
			this.groupBoxShipMethods.TabStop = false;
			this.groupBoxShipMethods.Text = "Rules";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point( 7, 18 );
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size( 427, 31 );
			this.label5.TabIndex = 1;
			this.label5.Text = "Set rules for each imported ship method and we will automatically select the best service for all future orders.";
			// 
			// buttonDeleteShipMethod
			// 
			this.buttonDeleteShipMethod.FlatAppearance.BorderSize = 0;
			this.buttonDeleteShipMethod.Image = global::DbApi.Properties.Resources.ship_method_delete;
			this.buttonDeleteShipMethod.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonDeleteShipMethod.Location = new System.Drawing.Point( 161, 52 );
			this.buttonDeleteShipMethod.Name = "buttonDeleteShipMethod";
			this.buttonDeleteShipMethod.Size = new System.Drawing.Size( 70, 23 );
			this.buttonDeleteShipMethod.TabIndex = 4;
			this.buttonDeleteShipMethod.Text = "De&lete";
			this.buttonDeleteShipMethod.UseVisualStyleBackColor = true;
			this.buttonDeleteShipMethod.Click += new System.EventHandler( this.buttonDeleteShipMethod_Click );
			// 
			// buttonEditShipMethod
			// 
			this.buttonEditShipMethod.FlatAppearance.BorderSize = 0;
			this.buttonEditShipMethod.Image = global::DbApi.Properties.Resources.ship_method_edit;
			this.buttonEditShipMethod.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonEditShipMethod.Location = new System.Drawing.Point( 85, 52 );
			this.buttonEditShipMethod.Name = "buttonEditShipMethod";
			this.buttonEditShipMethod.Size = new System.Drawing.Size( 70, 23 );
			this.buttonEditShipMethod.TabIndex = 3;
			this.buttonEditShipMethod.Text = "&Edit";
			this.buttonEditShipMethod.UseVisualStyleBackColor = true;
			this.buttonEditShipMethod.Click += new System.EventHandler( this.buttonEditShipMethod_Click );
			// 
			// buttonAddShipMethod
			// 
			this.buttonAddShipMethod.FlatAppearance.BorderSize = 0;
			this.buttonAddShipMethod.Image = global::DbApi.Properties.Resources.ship_method_add;
			this.buttonAddShipMethod.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonAddShipMethod.Location = new System.Drawing.Point( 9, 52 );
			this.buttonAddShipMethod.Name = "buttonAddShipMethod";
			this.buttonAddShipMethod.Size = new System.Drawing.Size( 70, 23 );
			this.buttonAddShipMethod.TabIndex = 2;
			this.buttonAddShipMethod.Text = "&Add";
			this.buttonAddShipMethod.UseVisualStyleBackColor = true;
			this.buttonAddShipMethod.Click += new System.EventHandler( this.buttonAddShipMethod_Click );
			// 
			// listViewShipMethods
			// 
			this.listViewShipMethods.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
				| System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.listViewShipMethods.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
				this.columnHeaderName,
				this.columnHeaderDomestic,
				this.columnHeaderInternational,
				this.columnHeaderMilitary} );
			this.listViewShipMethods.FullRowSelect = true;
			this.listViewShipMethods.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewShipMethods.Items.AddRange( new System.Windows.Forms.ListViewItem[] {
				listViewItem1,
				listViewItem2,
				listViewItem3,
				listViewItem4,
				listViewItem5} );
			this.listViewShipMethods.Location = new System.Drawing.Point( 7, 81 );
			this.listViewShipMethods.MultiSelect = false;
			this.listViewShipMethods.Name = "listViewShipMethods";
			this.listViewShipMethods.Size = new System.Drawing.Size( 409, 126 );
			this.listViewShipMethods.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listViewShipMethods.TabIndex = 5;
			this.listViewShipMethods.UseCompatibleStateImageBehavior = false;
			this.listViewShipMethods.View = System.Windows.Forms.View.Details;
			this.listViewShipMethods.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler( this.listViewShipMethods_ColumnWidthChanged );
			this.listViewShipMethods.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler( this.listViewShipMethods_ColumnWidthChanging );
			this.listViewShipMethods.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler( this.listViewShipMethods_ItemSelectionChanged );
			this.listViewShipMethods.KeyDown += new System.Windows.Forms.KeyEventHandler( this.listViewShipMethods_KeyDown );
			this.listViewShipMethods.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.listViewShipMethods_KeyPress );
			this.listViewShipMethods.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler( this.listViewShipMethods_MouseDoubleClick );
			// 
			// columnHeaderName
			// 
			this.columnHeaderName.Text = "Name";
			this.columnHeaderName.Width = 109;
			// 
			// columnHeaderDomestic
			// 
			this.columnHeaderDomestic.Text = "Domestic";
			this.columnHeaderDomestic.Width = 92;
			// 
			// columnHeaderInternational
			// 
			this.columnHeaderInternational.Text = "International";
			this.columnHeaderInternational.Width = 76;
			// 
			// columnHeaderMilitary
			// 
			this.columnHeaderMilitary.Text = "Military";
			this.columnHeaderMilitary.Width = 79;
			// 
			// groupBoxPrferences
			// 
			this.groupBoxPrferences.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.groupBoxPrferences.Controls.Add( this.comboBoxDataCalculation );
			this.groupBoxPrferences.Controls.Add( this.label8 );
			this.groupBoxPrferences.Controls.Add( this.checkBoxApplyOnImport );
			this.groupBoxPrferences.Controls.Add( this.checkBoxHideMismatchedMailClasses );
			this.groupBoxPrferences.Controls.Add( this.checkBoxHideUnmatchingBoxes );
			this.groupBoxPrferences.Location = new System.Drawing.Point( 3, 233 );
			this.groupBoxPrferences.Name = "groupBoxPrferences";
			this.groupBoxPrferences.Size = new System.Drawing.Size( 422, 110 );
			this.groupBoxPrferences.TabIndex = 1;
			this.groupBoxPrferences.TabStop = false;
			this.groupBoxPrferences.Text = "Preferences";
			// 
			// comboBoxDataCalculation
			// 
			this.comboBoxDataCalculation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDataCalculation.FormattingEnabled = true;
			this.comboBoxDataCalculation.Items.AddRange( new object[] {
				"Order Date",
				"Current Date"} );
			this.comboBoxDataCalculation.Location = new System.Drawing.Point( 331, 20 );
			this.comboBoxDataCalculation.Name = "comboBoxDataCalculation";
			this.comboBoxDataCalculation.Size = new System.Drawing.Size( 94, 21 );
			this.comboBoxDataCalculation.TabIndex = 4;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point( 10, 23 );
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size( 302, 13 );
			this.label8.TabIndex = 3;
			this.label8.Text = "For Ship Methods with a required delivery date, calculate using";
			// 
			// checkBoxApplyOnImport
			// 
			this.checkBoxApplyOnImport.AutoSize = true;
			this.checkBoxApplyOnImport.Location = new System.Drawing.Point( 10, 42 );
			this.checkBoxApplyOnImport.Name = "checkBoxApplyOnImport";
			this.checkBoxApplyOnImport.Size = new System.Drawing.Size( 206, 17 );
			this.checkBoxApplyOnImport.TabIndex = 5;
			this.checkBoxApplyOnImport.Text = "Apply Shipping Method rules on import";
			this.checkBoxApplyOnImport.UseVisualStyleBackColor = true;
			// 
			// checkBoxHideMismatchedMailClasses
			// 
			this.checkBoxHideMismatchedMailClasses.AutoSize = true;
			this.checkBoxHideMismatchedMailClasses.Location = new System.Drawing.Point( 10, 65 );
			this.checkBoxHideMismatchedMailClasses.Name = "checkBoxHideMismatchedMailClasses";
			this.checkBoxHideMismatchedMailClasses.Size = new System.Drawing.Size( 309, 17 );
			this.checkBoxHideMismatchedMailClasses.TabIndex = 6;
			this.checkBoxHideMismatchedMailClasses.Text = "Hide mail classes that don't meet my Ship Method definitions";
			this.checkBoxHideMismatchedMailClasses.UseVisualStyleBackColor = true;
			// 
			// checkBoxHideUnmatchingBoxes
			// 
			this.checkBoxHideUnmatchingBoxes.AutoSize = true;
			this.checkBoxHideUnmatchingBoxes.Location = new System.Drawing.Point( 10, 88 );
			this.checkBoxHideUnmatchingBoxes.Name = "checkBoxHideUnmatchingBoxes";
			this.checkBoxHideUnmatchingBoxes.Size = new System.Drawing.Size( 351, 17 );
			this.checkBoxHideUnmatchingBoxes.TabIndex = 7;
			this.checkBoxHideUnmatchingBoxes.Text = "Hide Flat/Regional Rate Boxes with dimensions that don't fit my order";
			this.checkBoxHideUnmatchingBoxes.UseVisualStyleBackColor = true;
			// 
			// ProfileOptions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 457, 504 );
			this.Name = "ProfileOptions";
			this.Text = "Profile Options";
			this.panel1.ResumeLayout( false );
			this.panel1.PerformLayout();
			this.groupBoxDefaultReturnAddress.ResumeLayout( false );
			this.groupBoxDefaultReturnAddress.PerformLayout();
			this.groupBoxPackingSlip.ResumeLayout( false );
			this.groupBoxPackingSlip.PerformLayout();
			this.tabControl.ResumeLayout( false );
			this.tabPageGeneral.ResumeLayout( false );
			this.tabPageGeneral.PerformLayout();
			this.groupBoxReturnLabels.ResumeLayout( false );
			this.groupBoxReturnLabels.PerformLayout();
			this.groupBoxAddressBook.ResumeLayout( false );
			this.groupBoxAddressBook.PerformLayout();
			this.groupBoxNotifications.ResumeLayout( false );
			this.groupBoxNotifications.PerformLayout();
			this.groupBoxLabelOptions.ResumeLayout( false );
			this.groupBoxLabelOptions.PerformLayout();
			this.tabPageSenderInformation.ResumeLayout( false );
			this.groupBoxPhoneFax.ResumeLayout( false );
			this.groupBoxPhoneFax.PerformLayout();
			this.tabPagePackingSlip.ResumeLayout( false );
			this.tabPageCustoms.ResumeLayout( false );
			this.groupBox2.ResumeLayout( false );
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout( false );
			this.groupBox1.PerformLayout();
			this.tabPageShipMethods.ResumeLayout( false );
			this.groupBoxShipMethods.ResumeLayout( false );
			this.groupBoxPrferences.ResumeLayout( false );
			this.groupBoxPrferences.PerformLayout();
			this.ResumeLayout( false );

		}

		#endregion --- Windows Form Designer generated code ---
	}
}
