/*
 * Lets the user turn a return address graphic on or off, pick an image file and preview it scaled
 * into a fixed frame. The checkbox drives ToggleControl, which enables browsing and either hides
 * the preview or reloads it through ShowGraphic. ShowGraphic loads and scales the file with
 * ScaleToFit, then shrinks and centres the picture box within the original designer bounds.
 * graphicPath only ends up holding a file that loaded or a path passed in by ChangeGraphic. On OK
 * the choice is either kept for the wizard, which reads it through UseGraphic and GraphicPath, or
 * written to the profile and saved.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;

namespace DbApi.UI.WizardPanes
{
    public partial class ReturnAddressGraphic : WizardPane
    {
        /// <summary>
        /// Designer bounds of the preview box, captured once in the constructor; each ShowGraphic
        /// call resets to this frame before shrinking, so repeated loads do not compound.
        /// </summary>
        Rectangle pictureBoxRect;
        /// <summary>
        /// Set by ChangeGraphic and by each successful ShowGraphic; ToggleControl clears it before
        /// reloading, so a file that fails to load leaves it null.
        /// </summary>
        string graphicPath;
        /// <summary>
        /// Include-graphic choice exposed to the wizard; updated by ChangeGraphic and, in wizard
        /// mode, by OK.
        /// </summary>
        bool useGraphic;

        public ReturnAddressGraphic(WizardPaneId paneId, DbApi.Profiles.Profile targetProfile, WizardOperation operation)
            : base(paneId, targetProfile, operation,HelpId.Pro_Shipper_Wiz_Return_Address_Graphic)
        {
            InitializeComponent();
            // Must follow InitializeComponent so the frame holds the designer size before any
            // graphic resizes the box.
            this.pictureBoxRect = new Rectangle(this.pictureBoxGraphic.Location, this.pictureBoxGraphic.Size);
            ChangeGraphic(TargetProfile.UseReturnAddressGraphic,TargetProfile.ReturnAddressGraphicPath);
            this.ShowWarning("We recommend using an image that is at least 85 pixels wide by 92 pixels tall.");
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            string path = BrowseReturnAddressGraphicsFile(DbApiBatch.ReturnAddressGraphicPath);
            // A null path means the dialog was cancelled, so the current preview and path stay as
            // they were.
            if (path != null) ShowGraphic(path);
        }

        public string GraphicPath
        {
            get { return this.graphicPath; }
        }

        public bool UseGraphic
        {
            get { return this.useGraphic; }
        }

        public void ChangeGraphic(bool useGraphic, string graphicPath)
        {
            this.graphicPath = graphicPath;

            // Setting Checked to its current value raises no CheckedChanged, so ToggleControl is
            // called directly; otherwise the assignment raises the event, whose handler calls it.
            if (this.checkBoxIncludeGraphic.Checked == useGraphic)
                ToggleControl();
            else
                this.checkBoxIncludeGraphic.Checked = useGraphic;

            this.useGraphic = this.checkBoxIncludeGraphic.Checked;

            
        }

        private void ShowGraphic(string filename)
        {
            try
            {
                if (!File.Exists(filename)) throw new ApplicationException(string.Format( "Missing graphic file ({0}).",filename));

                // Restore the full frame first so the scale target and centring are measured from
                // the designer size, not from the previous image.
                this.pictureBoxGraphic.Location = this.pictureBoxRect.Location;
                this.pictureBoxGraphic.Size = this.pictureBoxRect.Size;

                Graphics gx = Graphics.FromHwnd(pictureBoxGraphic.Handle);
                Point dpi = new Point((int)gx.DpiX, (int)gx.DpiY);

                Bitmap image = ScaleToFit(this.pictureBoxGraphic.ClientSize, dpi, filename);
                // The box is sized to the scaled image plus two, leaving one pixel per side for
                // the border.
                this.pictureBoxGraphic.Width = image.Width + 2;
                this.pictureBoxGraphic.Height = image.Height + 2;
                // Wide images keep the frame's left edge and are centred vertically; others keep
                // the top edge and are centred horizontally. Example: a frame height of 119 and an
                // image height of 59 give a Y offset of (119 - 59) / 2 = 30.
                if (image.Width > image.Height) this.pictureBoxGraphic.Location =
                            new Point(this.pictureBoxRect.X, 
                                this.pictureBoxGraphic.Location.Y + (int)Math.Round(((float)this.pictureBoxRect.Height - (float)image.Height) / 2.0d));
                    else this.pictureBoxGraphic.Location =
                            new Point(
                                this.pictureBoxGraphic.Location.X + (int)Math.Round(((float)this.pictureBoxRect.Width - (float)image.Width) / 2.0d), this.pictureBoxRect.Y);                

                    this.pictureBoxGraphic.Image = image;
                    this.pictureBoxGraphic.Show();
                    // Recorded only after the image loaded, so a failure leaves the prior value.
                    this.graphicPath = filename;
                    if (this.checkBoxIncludeGraphic.Checked)
                        this.ShowWarning("We recommend using an image that is at least 85 pixels wide by 92 pixels tall.");
                    else 
                        this.HideWarning();

            }
            catch (Exception e)
            {
                // Both the missing-file exception and load errors from Bitmap land here; the
                // preview is hidden but graphicPath is left unchanged.
                this.ShowWarning(e.Message + "  Or, image file might be corrupt.");
                this.pictureBoxGraphic.Hide();
                
            }

        }

        private void ToggleControl()
        {
            this.buttonBrowse.Enabled = this.checkBoxIncludeGraphic.Checked;
            if (!this.checkBoxIncludeGraphic.Checked)
            {
                this.pictureBoxGraphic.Hide();
                this.HideWarning();
                return;
            }

            if (!string.IsNullOrEmpty(this.graphicPath))
            {
                string path = this.graphicPath;
                // Cleared before loading so it is restored only if ShowGraphic succeeds; OK then
                // rejects a checked box with no loaded file.
                this.graphicPath = null;
                this.pictureBoxGraphic.Show();
                ShowGraphic(path);
            }
            else
                this.ShowWarning("We recommend using an image that is at least 85 pixels wide by 92 pixels tall.");
            
        }

        private void checkBoxIncludeGraphic_CheckedChanged(object sender, EventArgs e)
        {
            ToggleControl();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Blocks closing while the graphic is enabled but no file has loaded.
            if (this.checkBoxIncludeGraphic.Checked && string.IsNullOrEmpty(this.graphicPath))
            {
                this.ShowWarning("Please select a graphic file by clicking on the Browse button.");
                return;
            }

            // Inside the wizard only the in-memory choice is updated, since graphicPath already
            // holds the file; standalone, the profile is updated and saved at once.
            if (this.Mode == WizardMode.WizardPane)
            {
                this.useGraphic = this.checkBoxIncludeGraphic.Checked;
                
            }
            else
            {
                this.TargetProfile.UseReturnAddressGraphic = this.checkBoxIncludeGraphic.Checked;
                this.TargetProfile.ReturnAddressGraphicPath = this.graphicPath;
                DbApi.Profiles.ProfileManager.SaveProfile(this.TargetProfile);
            }

            this.Close();

        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            GoHelp();
        }

        private static string BrowseReturnAddressGraphicsFile(string initialPath)
        {
            bool enableJpeg = true;

            string filter = @"All Image Formats (*.bmp;*.png;*.jpg)|*.bmp;*.png;*.jpg|BMP File (*.bmp)|*.BMP|PNG File (*.png)|*.PNG|JPG File (*.jpg)|*.JPG";
            if (!enableJpeg)
            {
                filter = @"All Image Formats (*.bmp;*.png)|*.bmp;*.png|BMP File (*.bmp)|*.BMP|PNG File (*.png)|*.PNG";
            }


            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "Return Address Graphic File";
            dialog.Filter = filter;
            dialog.InitialDirectory = DbApiBatch.ReturnAddressGraphicPath;

            DialogResult result = dialog.ShowDialog();
            // Any result other than OK, including cancel, returns null.
            if (result == DialogResult.OK) return dialog.FileName;

            return null;
        }

        private static Bitmap ScaleToFit(Size destFrame,Point dpi, string bmpFile)
        {
            Bitmap bx = new Bitmap(bmpFile);

            // ratio is the smaller of the two axis ratios, so the whole image fits with its aspect
            // kept; it can exceed 1 and enlarge small images. Example: a 400 x 200 file in a 100 x
            // 100 frame gives ratios 0.25 and 0.5, so ratio 0.25 and a 100 x 50 result.
            float ratioX = (float)destFrame.Width / bx.Width;
            float ratioY = (float)destFrame.Height / bx.Height;
            float ratio;
            if (ratioX < ratioY) ratio = ratioX; else ratio = ratioY;

            Matrix transformMatrix = new Matrix();
            transformMatrix.Scale(ratio, ratio, MatrixOrder.Append);

            int destWidth = (int)Math.Round(ratio * bx.Width);
            int destHeight = (int)Math.Round(ratio * bx.Height);


            Bitmap rx = new Bitmap(destWidth , destHeight);
            // Matching resolutions makes DrawImage at a point draw the source one pixel per pixel
            // before the scale transform applies.
            rx.SetResolution(bx.HorizontalResolution,bx.VerticalResolution);

            Graphics gx = Graphics.FromImage(rx);
            gx.Transform = transformMatrix;
            gx.DrawImage(bx, new Point(0, 0));
            // Disposing the source releases the file; the returned bitmap belongs to the caller.
            bx.Dispose();
  
            return rx;
        }
        
    }
}
