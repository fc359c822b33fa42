using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using DbApi.Profiles;
using SmuiOrig;

namespace DbApi.UI
{
    /// <summary>
    /// The container dialog for the setup wizard
    /// </summary>
    public class WizardFrame : Form
    {
        // Specialized event handler
        private delegate void ClickHandler();

        // Private data
        private WizardController controller;
        private Panel topPanel;
        private IContainer components;
        public System.Windows.Forms.Button buttonCancel;
        protected FlowLayoutPanel flowLayoutPanel;
        protected Button buttonHelp;
        protected Button buttonDone;
        protected Button buttonSave;
        protected Button buttonNext;
        protected Button buttonBack;

        /// <summary>
        /// Constructor
        /// </summary>
        public WizardFrame(WizardController controller)
        {
            this.controller = controller;
            InitializeComponent();
        }

        /// <summary>
        /// Windows keeps a window centred on a smaller parent inside the screen; Mono does not, so a
        /// tall pane would open with its top off the screen.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Rectangle area = Screen.FromControl(this).WorkingArea;
            this.Location = new Point(Math.Max(area.Left, Math.Min(this.Left, area.Right - this.Width)),
                Math.Max(area.Top, Math.Min(this.Top, area.Bottom - this.Height)));
        }

        /// <summary>
        /// Back button has been clicked. Move to the previous form.
        /// </summary>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            // Every button is routed through HandleClickEvent so that exceptions reach
            // controller.HandleWizardException instead of escaping the click event.
            HandleClickEvent(new ClickHandler(controller.GoBack));
        }
        
        /// <summary>
        /// Cancel button has been clicked. Show that dialog.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            HandleClickEvent(new ClickHandler(CancelHandler));
        }
        
        /// <summary>
        /// Done button has been clicked. Move to the final dialog.
        /// </summary>
        private void buttonDone_Click(object sender, EventArgs e)
        {
            HandleClickEvent(new ClickHandler(controller.GoDone));
        }
        
        /// <summary>
        /// Help button has been clicked. Show that dialog.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // On the return address pane, help opens a URL directly; this path skips GoHelp and
            // HandleClickEvent, so its exceptions do not reach HandleWizardException.
            if (controller.CurrentPane.FormId == WizardPaneId.ReturnAddressHiddenPostage)
            {
                SmuiApi.LaunchRntUrl(res.WLS("RNT_BATCH_PROFILE_OPTIONS"));
            }
            else
            {
                HandleClickEvent(new ClickHandler(controller.GoHelp));
            }
        }
        
        /// <summary>
        /// Next button has been clicked. Move to the next form.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            HandleClickEvent(new ClickHandler(controller.GoNext));
        }
        
        /// <summary>
        /// Save button has been clicked. Save the data.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            HandleClickEvent(new ClickHandler(controller.GoSave));
        }

        /// <summary>
        /// Handler of a button click event
        /// </summary>
        /// <param name="handler">Handler for the button click event</param>
        private void HandleClickEvent(ClickHandler handler)
        {
            try
            {
                // Invoke the click handler
                handler();
            }
            catch (Exception ex)
            {
                // Deal with the exception
                controller.HandleWizardException(ex);
            }
        }

        /// <summary>
        /// Helper function for cancellation
        /// </summary>
        private void CancelHandler()
        {
            controller.GoCancel();
        }

        /// <summary>
        /// Show or hide a nav button
        /// </summary>
        /// <param name="button">button to be shown or hidden</param>
        /// <param name="state">true to show the button, false to hide it</param>
        /// <returns>width of the button plus a margin</returns>
        private static int ShowHideButton(Button button, bool state)
        {
            // A null or hidden button adds 0; a visible one adds its width plus a 5 px gap, for
            // example 75 wide gives 80.
            int width = 0;
            if (button != null)
            {
                button.Visible = state;
                if (state)
                {
                    width += button.Width + 5;
                }
            }

            return width;
        }
        
        /// <summary>
        /// Proper the buttons based on the current form
        /// </summary>
        /// <param name="buttons">buttons that should be displayed</param>
        private void ShowHideNavButtons(NavigationButtons buttons)
        {
            int width = 0;
            width += ShowHideButton(this.buttonBack, buttons.Back);
            width += ShowHideButton(this.buttonNext, buttons.Next);
            width += ShowHideButton(this.buttonDone, buttons.Done);
            width += ShowHideButton(this.buttonSave, buttons.Save);
            width += ShowHideButton(this.buttonCancel, buttons.Cancel);
            width += ShowHideButton(this.buttonHelp, buttons.Help);
            // For example, Back, Next and Cancel (80 each) plus Help (27) give 267, and the panel
            // width becomes 291.
            flowLayoutPanel.Size = new Size(width + 24, flowLayoutPanel.Height);
        }
        
        /// <summary>
        /// Configure the window based on the next window to display and the navigation button sized
        /// </summary>
        /// <param name="crumb">crumb holding the next pane and its buttons</param>
        public void LayoutDialog(Crumb crumb)
        {
            // A null crumb or pane leaves the frame unchanged.
            if (crumb != null && crumb.Pane != null)
            {
                // Layout is suspended so that the remove, add and resize steps are laid out once.
                this.SuspendLayout();

                // Which buttons should be displayed for the next form?
                ShowHideNavButtons(crumb.Buttons);
                // The previous pane's panel is removed so only one pane panel is on the form.
                if (topPanel != null)
                {
                    this.Controls.Remove(topPanel);
                }

                // The main panel comes from the next pane
                topPanel = crumb.Pane.MainPanel;

                // Size the frm based on the next panel
                Size frmSize = new Size();
                // Width is the wider of pane and buttons plus 24; a 395 px pane with a 291 px
                // button strip gives 419.
                frmSize.Width = (topPanel.Width > this.flowLayoutPanel.Width ? topPanel.Width : this.flowLayoutPanel.Width) + 24; // add in fudge Width for borders
                // The pane sits above the button strip, so their heights add.
                frmSize.Height = topPanel.Height + flowLayoutPanel.Height; // account for border
                this.ClientSize = new Size(frmSize.Width, frmSize.Height);

                // Place the control panels first on the form, but they will be covered up by the panel that is brought forward
                this.Controls.Add(topPanel);

                // Reposition the flow panel based on the width of the form
                flowLayoutPanel.Location = new Point(frmSize.Width - flowLayoutPanel.Width - 24, topPanel.Height);

                // Set the form's title bar string
                this.Text = crumb.Pane.Text;

                this.ResumeLayout();
            }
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
        /// <remarks>
        ///  You must not modify this method's contents with the code editor. Use the
        ///  Windows Form Designer instead.
        /// </remarks>
        private void InitializeComponent()
        {
            this.flowLayoutPanel = new FlowLayoutPanel();
            this.buttonHelp = new Button();
            this.buttonCancel = new Button();
            this.buttonDone = new Button();
            this.buttonSave = new Button();
            this.buttonNext = new Button();
            this.buttonBack = new Button();
            this.flowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.Controls.Add(this.buttonHelp);
            this.flowLayoutPanel.Controls.Add(this.buttonCancel);
            this.flowLayoutPanel.Controls.Add(this.buttonDone);
            this.flowLayoutPanel.Controls.Add(this.buttonSave);
            this.flowLayoutPanel.Controls.Add(this.buttonNext);
            this.flowLayoutPanel.Controls.Add(this.buttonBack);
            this.flowLayoutPanel.Location = new System.Drawing.Point(15, 12);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.RightToLeft = RightToLeft.Yes;
            this.flowLayoutPanel.Size = new System.Drawing.Size(516, 47);
            this.flowLayoutPanel.TabIndex = 8;
            // 
            // buttonHelp
            // 
            this.buttonHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonHelp.Image = DbApi.Properties.Resources.help;
            this.buttonHelp.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.buttonHelp.Location = new System.Drawing.Point(491, 3);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.RightToLeft = RightToLeft.No;
            this.buttonHelp.Size = new System.Drawing.Size(22, 23);
            this.buttonHelp.TabIndex = 6;
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new EventHandler(this.buttonHelp_Click);
            //             
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(410, 3);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.RightToLeft = RightToLeft.No;
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // buttonDone
            // 
            this.buttonDone.Location = new System.Drawing.Point(329, 3);
            this.buttonDone.Name = "buttonDone";
            this.buttonDone.RightToLeft = RightToLeft.No;
            this.buttonDone.Size = new System.Drawing.Size(75, 23);
            this.buttonDone.TabIndex = 3;
            this.buttonDone.Text = "&Done";
            this.buttonDone.UseVisualStyleBackColor = true;
            this.buttonDone.Click += new EventHandler(this.buttonDone_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(248, 3);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.RightToLeft = RightToLeft.No;
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 4;
            this.buttonSave.Text = "&Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Location = new System.Drawing.Point(167, 3);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.RightToLeft = RightToLeft.No;
            this.buttonNext.Size = new System.Drawing.Size(75, 23);
            this.buttonNext.TabIndex = 1;
            this.buttonNext.Text = "&Next  >";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new EventHandler(this.buttonNext_Click);
            // 
            // buttonBack
            // 
            this.buttonBack.Location = new System.Drawing.Point(86, 3);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.RightToLeft = RightToLeft.No;
            this.buttonBack.Size = new System.Drawing.Size(75, 23);
            this.buttonBack.TabIndex = 0;
            this.buttonBack.Text = "<  &Back";
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new EventHandler(this.buttonBack_Click);
            // 
            // WizardFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(543, 71);
            this.Controls.Add(this.flowLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizardFrame";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ContainerForm";
            this.KeyPress += new KeyPressEventHandler(WizardFrame_KeyPress);
            this.flowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Key was pressed - check if esc was pressed
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event data</param>
        private void WizardFrame_KeyPress(object sender, KeyPressEventArgs e)
        {
            // With KeyPreview on, Escape reaches the form even when a child control has focus;
            // this calls CancelHandler directly rather than through HandleClickEvent.
            if (e.KeyChar == (int) Keys.Escape)
            {
                CancelHandler();
            }
        }
    }
}
