/*
 * Lets the user choose which store profiles get automatic Pay-on-Use return labels. Profiles are
 * fetched when the form is created. Eligible ones are listed first and checked; ineligible ones
 * follow, unchecked and drawn disabled. Check changes update each eligible profile's PourType in
 * memory, and Enable for Selected Stores saves them all. Ineligible profiles are reset to
 * PourType.None and saved during construction, whichever button later closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DbApi.Profiles;

using Microsoft.Win32;

namespace DbApi.PourUI
{
    public class PayOnUseReturnSettings : System.Windows.Forms.Form
    {

        private System.Windows.Forms.Button maybeLater;
        private System.Windows.Forms.Button enableNow;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label labelLine;
        private System.Windows.Forms.Label label1;
        private CustomCheckedList profileListBox1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Field initializers run before the constructor, so profiles are loaded before
        /// PoppulateList reads them.
        /// </summary>
        private DbApi.Profiles.Profile[] profiles = DbApi.Profiles.ProfileManager.GetLatestProfiles(true);
        /// <summary>
        /// Maps a list index to its eligible profile. Ineligible rows have no entry, which is how
        /// the ItemCheck handler skips them.
        /// </summary>
        public Dictionary<int, DbApi.Profiles.Profile> profileList = new Dictionary<int, Profile>();

        public PayOnUseReturnSettings()
        {
            InitializeComponent();
            PoppulateList(); 
            // Subscribed after population, so this handler plays no part in setting the initial
            // check states.
            profileListBox1.ItemCheck += new ItemCheckEventHandler(profileListBox1_ItemCheck);
        }

        private void PoppulateList()
        {
            int index;
            int enabledIndex;

            using (WaitCursor w = new WaitCursor())
            {
                profileListBox1.Items.Clear();

                foreach (Profile profile in profiles)
                {
                    if (!profile.Provider.SupportsStoreType("2"))
                    {
                        // Added first, so eligible rows take indices 0 to n-1. The in-memory
                        // PourType matches the Checked state and is saved only by enableNow_Click.
                        index = profileListBox1.Items.Add(profile.Name, CheckState.Checked);
                        profile.PourType = PourType.USPS;
                        
                        profileList.Add(index, profile);
                    }
                }

                foreach (Profile profile in profiles)
                {
                    if (profile.Provider.SupportsStoreType("2"))
                    {
                        enabledIndex = profileListBox1.Items.Add(profile.Name + " (prohibited for use with Amazon)", CheckState.Unchecked);
                        profileListBox1.DisabledIndicesX.Add(enabledIndex); 
                        profile.PourType = PourType.None; 
                        // Saved at once, unlike the eligible profiles.
                        ProfileManager.SaveProfile(profile);
                    }
                }
            }
        }

        private void profileListBox1_ItemCheck(Object sender, ItemCheckEventArgs e)
        {
            if(profileList.ContainsKey(e.Index))
            {
                // ItemCheck fires before the state changes, so CurrentValue is the old state.
                // Checked going to Unchecked sets None; Unchecked going to Checked turns the type
                // back on.
                if(e.CurrentValue == CheckState.Checked)
                {
                    profileList[e.Index].PourType = PourType.None;
                }

                if(e.CurrentValue == CheckState.Unchecked)
                {
                    profileList[e.Index].PourType = PourType.USPS;
                }

            }
        }

        private void enableNow_Click(object sender, System.EventArgs e)
        {
            // Saves every eligible profile, checked or not, so unchecking a store persists
            // PourType.None.
            foreach (KeyValuePair<int, DbApi.Profiles.Profile> kvp in profileList )
            {
               ProfileManager.SaveProfile(kvp.Value); 
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PayOnUseReturnSettings));
            this.maybeLater = new System.Windows.Forms.Button();
            this.enableNow = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.labelLine = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.profileListBox1 = new DbApi.PourUI.CustomCheckedList();
            this.SuspendLayout();
            // 
            // maybeLater
            // 
            this.maybeLater.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.maybeLater.Location = new System.Drawing.Point(241, 253);
            this.maybeLater.Name = "maybeLater";
            this.maybeLater.Size = new System.Drawing.Size(142, 23);
            this.maybeLater.TabIndex = 2;
            this.maybeLater.Text = "&Customize Return Label";
            this.maybeLater.UseVisualStyleBackColor = true;
            // 
            // enableNow
            // 
            this.enableNow.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.enableNow.Location = new System.Drawing.Point(76, 253);
            this.enableNow.Name = "enableNow";
            this.enableNow.Size = new System.Drawing.Size(159, 23);
            this.enableNow.TabIndex = 1;
            this.enableNow.Text = "&Enable for Selected Stores";
            this.enableNow.UseVisualStyleBackColor = true;
            this.enableNow.Click += new System.EventHandler(this.enableNow_Click);
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(12, 13);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(371, 48);
            this.textBox1.TabIndex = 4;
            this.textBox1.TabStop = false;
            this.textBox1.Text = "Pay-on-Use return labels will be automatically printed with orders for the stores" +
                " selected below. You can change these rules at any time by editing your store set" +
                "tings.";
            // 
            // labelLine
            // 
            this.labelLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelLine.Location = new System.Drawing.Point(10, 242);
            this.labelLine.Name = "labelLine";
            this.labelLine.Size = new System.Drawing.Size(375, 2);
            this.labelLine.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(10, 65);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(375, 2);
            this.label1.TabIndex = 5;
            // 
            // profileListBox1
            // 
            this.profileListBox1.CheckOnClick = true;
            this.profileListBox1.DisabledIndicesX = ((System.Collections.Generic.List<int>)(resources.GetObject("profileListBox1.DisabledIndicesX")));
            this.profileListBox1.FormattingEnabled = true;
            this.profileListBox1.Location = new System.Drawing.Point(12, 75);
            this.profileListBox1.Name = "profileListBox1";
            this.profileListBox1.Size = new System.Drawing.Size(371, 154);
            this.profileListBox1.TabIndex = 0;
            // 
            // PayOnUseReturnSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(395, 290);
            this.Controls.Add(this.profileListBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelLine);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.maybeLater);
            this.Controls.Add(this.enableNow);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PayOnUseReturnSettings";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pay-on-Use Return Settings";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }

}
