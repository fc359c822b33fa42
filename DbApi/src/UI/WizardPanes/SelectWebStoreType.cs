using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DbApi.Profiles;
using DbApi.DataProviders.WebStores;

namespace DbApi.UI.WizardPanes
{
    /// <summary>
    /// Wizard UI for selecting Web Store type
    /// </summary>
    public class SelectWebStoreType : WizardPane
    {
        /// <summary>
        /// Holds either provider kind through the base type; null when the profile's provider is
        /// neither.
        /// </summary>
        private WebStoreProvider storeProvider;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox listBoxTypes;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Constructor
        /// </summary>
        public SelectWebStoreType(WizardPaneId paneId, Profile targetProfile, WizardOperation operation)
            : base(paneId, targetProfile, operation, HelpId.Pro_Shipper_Wiz_Select_WebStore_Type)
        {
            this.InitializeComponent();
            // V2 is tested first because it is also a WebStoreProvider.
            if (targetProfile.Provider is WebStoreProviderV2)
            {
                storeProvider = targetProfile.Provider as WebStoreProviderV2;
            }
            else
            {
                storeProvider = targetProfile.Provider as WebStoreProvider;
            }

            // The list is filled at construction, and only for WebStoreNewProfile.
            PopulateControlData();
        }

        /// <summary>
        /// Designer constructor
        /// </summary>
        public SelectWebStoreType()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Provides a list of the legal buttons
        /// </summary>
        /// <param name="operation"></param>        
        /// <returns></returns>
        public override NavigationButtons GetNavButtons(WizardOperation operation)
        {
            // Done and Save are left unset.
            return new NavigationButtons()
            {
                Back = true,
                Cancel = true,                
                Next = true,
                Help = true
            };
        }

        /// <summary>
        /// Determine the wizard pane to display when the user presses the Next button
        /// </summary>
        /// <param name="nextOperation">Next operation to assume</param>
        /// <returns>Identity of the wizard pane to display next</returns>
        public override WizardPaneId GetNextForm(out WizardOperation nextOperation)
        {
            // Saving happens before the next pane is chosen, so the selection reaches the profile
            // even when NOFORM is returned.
            nextOperation = Operation;
            this.SaveToProfile(TargetProfile);

            switch (Operation)
            {
                // new profile wizard
                // Return address
                case WizardOperation.WebStoreNewProfile:
                    return WizardPaneId.ReturnAddressHiddenPostage;

                default:
                    break;
            }

            // Any operation other than WebStoreNewProfile has no next pane.
            return WizardPaneId.NOFORM;
        }

        #region dialog Properties

        /// <summary>
        /// gets the currently selected web store type
        /// </summary>
        WebStoreTypeV2 GetSelectedWebStoreType()
        {
            // Returns null when nothing is selected; IsValid relies on that to block Next.
            WebStoreTypeV2 type = null;

            ListBoxItem listBoxItem = listBoxTypes.SelectedItem as ListBoxItem;
            if (listBoxItem != null)
            {
                type = listBoxItem.webStoreType;
            }

            return type;
        }

        #endregion 

        /// <summary>
        /// Refresh the list of web store types
        /// </summary>
        private void RefreshWebStoreTypeList()
        {
            // Cleared first so that repeated refreshes do not duplicate entries.
            listBoxTypes.Items.Clear();

            // List order follows GetEnabledWebStoreTypes.
            WebStoreTypeV2[] webStoreTypes = ProfileManager.GetEnabledWebStoreTypes();
            foreach(WebStoreTypeV2 type in webStoreTypes)
            {
                listBoxTypes.Items.Add(new ListBoxItem(type));
            }
        }

        /// <summary>
        /// Populates the screen controls from the data object
        /// </summary>
        public override void PopulateControlData()
        {
            switch (Operation)
            {
                // new profile wizard, 
                // Populate the select web store type list
                case WizardOperation.WebStoreNewProfile:
                    RefreshWebStoreTypeList();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Save this pane's data to the profile
        /// </summary>
        /// <param name="profile">profile to save data to</param>
        public override void SaveToProfile(Profile profile)
        {
            WebStoreProvider StoreProvider = null;
            if (profile.Provider is WebStoreProviderV2)
            {
                StoreProvider = profile.Provider as WebStoreProviderV2;
            }
            else
            {
                StoreProvider = profile.Provider as WebStoreProvider;
            }

            // Only thing we utimately need from our web profile is the StoreType
            StoreProvider.StoreType = GetSelectedWebStoreType().WebStoreTypeId;
            // ProfileType is read from the provider only after StoreType has been assigned.
            profile.ProfileType = StoreProvider.GetProfileType();

            WebStoreProvider targetStoreProvider = null;

            // The profile passed in may differ from TargetProfile; StoreId and StoreName are
            // copied from the target's provider. When they are the same profile, nothing changes.
            if (TargetProfile.Provider is WebStoreProviderV2)
            {
                targetStoreProvider = TargetProfile.Provider as WebStoreProviderV2;
            }
            else
            {
                targetStoreProvider = TargetProfile.Provider as WebStoreProvider;
            }

            // update the store name and store ID
            if (StoreProvider.StoreId != targetStoreProvider.StoreId)
            {
                StoreProvider.StoreId = targetStoreProvider.StoreId;
            }

            if (StoreProvider.StoreName != targetStoreProvider.StoreName)
            {
                StoreProvider.StoreName = targetStoreProvider.StoreName;
            }

            // Base save runs last, after the provider fields are set.
            base.SaveToProfile(profile);
        }

        /// <summary>
        /// Is the UI currently in a valid state?
        /// </summary>
        /// <returns>true if user entered values on the form are valid</returns>
        public override bool IsValid()
        {
            // Remove the warning
            HideWarning();

            // Store type selected?
            if (GetSelectedWebStoreType() == null)
            {
                ShowWarning("Please select a Web Store type from the list.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// User has made a selection. Remove a warning if the display
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event data</param>
        private void listBoxTypes_MouseClick(object sender, MouseEventArgs e)
        {
            // A click only hides the warning; validity is rechecked on Next.
            HideWarning();
        }

        private void SelectWebStoreType_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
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
        ///  Required method for Designer support 
        /// </summary>
        private void InitializeComponent()
        {
            this.listBoxTypes = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.listBoxTypes);
            this.panel1.Controls.SetChildIndex(this.listBoxTypes, 0);
            this.panel1.Controls.SetChildIndex(this.label1, 0);
            this.panel1.Controls.SetChildIndex(this.textBoxWarning, 0);
            // 
            // listBoxTypes
            // 
            this.listBoxTypes.FormattingEnabled = true;
            this.listBoxTypes.Location = new System.Drawing.Point(3, 20);
            this.listBoxTypes.Name = "listBoxTypes";
            this.listBoxTypes.Size = new System.Drawing.Size(266, 130);
            this.listBoxTypes.TabIndex = 1;
            this.listBoxTypes.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listBoxTypes_MouseClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(215, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Select the type of Web Store and click Next";
            // 
            // SelectWebStoreType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(395, 250);
            this.Name = "SelectWebStoreType";
            this.Text = "Select Web Store Type";
            this.Load += new System.EventHandler(this.SelectWebStoreType_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Private helper classes
        
        /// <summary>
        /// Encapsulates a provider so that a basic string is displayed in a list box
        /// </summary>
        private class ListBoxItem
        {
            public WebStoreTypeV2 webStoreType;

            public ListBoxItem(WebStoreTypeV2 type)
            {
                webStoreType = type;
            }

            public override string ToString()
            {
                // ListBox displays items through ToString, so the list shows each type's name.
                return webStoreType.WebStoreTypeName;
            }
        }
        #endregion       
    }
}
