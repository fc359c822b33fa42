/*
 * Dialog that edits the printed message and instructions stored as strings under the UI\Return
 * Label registry subkey. On load it reads both values. Done writes the current text back, while
 * Cancel closes without writing. When no message value exists yet and at least one profile counts
 * as eligible, it prefills both boxes with default text containing the [Order #] placeholder,
 * which the two Add Order # buttons also append.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DbApi.PourUI
{
    public class CustomizeReturnLabel : System.Windows.Forms.Form
    {

        private System.Windows.Forms.Button enableNow;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox printedMessage;
        private System.Windows.Forms.TextBox instructions;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Opens the default root key; Form1_Load then redirects it to the subkey, so the load must
        /// run before any read or write.
        /// </summary>
        private RegistryUtility Rg = new RegistryUtility();

        public CustomizeReturnLabel()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, System.EventArgs e)
        {
            Rg.SetSubKey(@"UI\Return Label");
            printedMessage.Text = Rg.GetRegistryString("PourPrintedMessage", "");
            instructions.Text = Rg.GetRegistryString("PourInstructions", "");
            // Passing null as the default tells a missing or non-string value apart from a stored
            // empty string, which stays as the user left it.
            if (Rg.GetRegistryString("PourPrintedMessage", null) == null && ProfileCount() > 0)
            {
                printedMessage.Text = "Order #: [Order #]";
                instructions.Text = "Affix this prepaid label squarely onto your shipment, covering up any previous delivery address and barcode. Drop the package off at any Post Office, or give it to your mail carrier.";
            }
        }

        private void enableNow_Click(object sender, System.EventArgs e)
        {
            // Done also has DialogResult OK, so the form closes after this handler writes both
            // values.
            Rg.SetRegistryString("PourPrintedMessage", printedMessage.Text);
            Rg.SetRegistryString("PourInstructions", instructions.Text);
        }

        private int ProfileCount()
        {
            int i = 0;

            Profiles.Profile[] profiles = Profiles.ProfileManager.GetLatestProfiles(true);
            foreach (Profiles.Profile profile in profiles)
            {
                // Counts profiles whose provider does not support store type "2";
                // PayOnUseReturnSettings uses the same test to pick eligible stores.
                if (!profile.Provider.SupportsStoreType("2"))
                {
                    i++;
                }
            }
            return i;
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            // Appends at the end of the text, not at the caret; MaxLength limits only typing, so
            // repeated clicks can exceed 50 characters.
            printedMessage.Text = printedMessage.Text + "[Order #]";
        }

        private void button2_Click(object sender, System.EventArgs e)
        {
            instructions.Text = instructions.Text + "[Order #]";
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
            this.enableNow = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.printedMessage = new System.Windows.Forms.TextBox();
            this.instructions = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // enableNow
            // 
            this.enableNow.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.enableNow.Location = new System.Drawing.Point(264, 255);
            this.enableNow.Name = "enableNow";
            this.enableNow.Size = new System.Drawing.Size(90, 23);
            this.enableNow.TabIndex = 4;
            this.enableNow.Text = "&Done";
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
            this.textBox1.Size = new System.Drawing.Size(438, 41);
            this.textBox1.TabIndex = 4;
            this.textBox1.TabStop = false;
            this.textBox1.Text = "Customize the default message and Instructions printed at the bottom of all Pay-o" +
                "n-Use return labels. Click \"Add Order #\" to include a variable for the shipment\'" +
                "s Order #.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Printed Message:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 113);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Instructions:";
            // 
            // printedMessage
            // 
            this.printedMessage.Location = new System.Drawing.Point(16, 85);
            this.printedMessage.MaxLength = 50;
            this.printedMessage.Name = "printedMessage";
            this.printedMessage.Size = new System.Drawing.Size(338, 20);
            this.printedMessage.TabIndex = 0;
            // 
            // instructions
            // 
            this.instructions.Location = new System.Drawing.Point(16, 129);
            this.instructions.MaxLength = 200;
            this.instructions.Multiline = true;
            this.instructions.Name = "instructions";
            this.instructions.Size = new System.Drawing.Size(338, 110);
            this.instructions.TabIndex = 2;
            // 
            // button3
            // 
            this.button3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button3.Location = new System.Drawing.Point(360, 255);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(90, 23);
            this.button3.TabIndex = 5;
            this.button3.Text = "&Cancel";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(360, 82);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(90, 23);
            this.button1.TabIndex = 13;
            this.button1.Text = "Add Order #";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(360, 129);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(90, 23);
            this.button2.TabIndex = 14;
            this.button2.Text = "Add Order #";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // CustomizeReturnLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button3;
            this.ClientSize = new System.Drawing.Size(462, 290);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.instructions);
            this.Controls.Add(this.printedMessage);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.enableNow);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomizeReturnLabel";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Return Label Customization";
            
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }

}
