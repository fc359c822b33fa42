using System.Drawing;
using System.Drawing.Imaging;
using AlmeMex;
using RDatamatrix = AlmeMex.RDatamatrix;

namespace BarcodeDrawing
{
    /// <summary>
    /// Barcode class 
    /// This will take a byte array of data as input and draw the datamatrix code directly on paper 
    /// </summary>
    public abstract class Barcode
    {
        private Color _backColor;
        private Color _foreColor;

        /// <summary>
        /// Each implementation must assign BarcodeJ4L, because every drawing and sizing method
        /// reads it right after this call.
        /// </summary>
        protected abstract void ConfigureBarcode(float height, float dpi, float moduleWidth, Rotation rotation);

        protected RDatamatrix BarcodeJ4L { get; set; }

        protected Barcode()
        {
            _backColor = Color.White;
            _foreColor = Color.Black;
        }

        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }

        public Color ForeColor
        {
            get { return _foreColor; }
            set { _foreColor = value; }
        }

        public byte[] BarcodeData { protected get; set; }

        public Bitmap DrawBarcode(float height, float dpi, float moduleWidth, Rotation rotation)
        {
            // Create bitmap and graphics objects to draw on
            ConfigureBarcode(height, dpi, moduleWidth, rotation);
            // CalculateBarcode must run before Width and Height are read, since the bitmap is
            // sized from them.
            BarcodeJ4L.CalculateBarcode();

            // The bitmap uses the unrotated symbol size. For 90 and 270 degrees, RotateBitmap
            // swaps width and height afterwards. 32bpp ARGB: libgdiplus (Mono) aborts the process when it turns
            // a 24bpp bitmap that has had a Graphics.
            var barcodeBitmap = new Bitmap(BarcodeJ4L.Width, BarcodeJ4L.Height, PixelFormat.Format32bppArgb);
            // set resolution
            barcodeBitmap.SetResolution(dpi, dpi);
            using (var barcodeGraphics = Graphics.FromImage(barcodeBitmap))
            {
                // Start by filling the whole bitmap with the background colour
                barcodeGraphics.Clear(this.BackColor);
                BarcodeJ4L.PaintBarcode(new GDIBarcodeCanvas(barcodeGraphics));
            }

            // Rotate the bitmap if required
            RotateBitmap(ref barcodeBitmap, rotation);

            return barcodeBitmap;
        }

        /// <summary>
        /// No rotation step follows here, so the canvas receives the symbol's Width and Height as
        /// calculated.
        /// </summary>
        public void DrawBarcode(float height, float dpi, float moduleWidth, Rotation rotation, IBarcodeDrawingCanvas canvas, RectangleF bounds, bool center)
        {
            ConfigureBarcode(height, dpi, moduleWidth, rotation);
            BarcodeJ4L.CalculateBarcode();

            canvas.SetUp(bounds, center, BarcodeJ4L.Width, BarcodeJ4L.Height, dpi);
            BarcodeJ4L.PaintBarcode(canvas);
        }

        /// <summary>
        /// The width returned is before rotation, so for 90 or 270 degrees it is the printed
        /// height.
        /// </summary>
        public int CalculateBarcodeWidth(float height, float dpi, float moduleWidth, Rotation rotation)
        {
            ConfigureBarcode(height, dpi, moduleWidth, rotation);
            BarcodeJ4L.CalculateBarcode();
            return BarcodeJ4L.Width;
        }

        /// <summary>
        /// Rotation values other than the three listed leave the bitmap unturned.
        /// </summary>
        public static void RotateBitmap(ref Bitmap bitmap, Rotation rotation)
        {
            RotateFlipType rotateFlipType;

            switch (rotation)
            {
                case Rotation.Rotate90:
                    rotateFlipType = RotateFlipType.Rotate90FlipNone;
                    break;
                case Rotation.Rotate180:
                    rotateFlipType = RotateFlipType.Rotate180FlipNone;
                    break;
                case Rotation.Rotate270:
                    rotateFlipType = RotateFlipType.Rotate270FlipNone;
                    break;
                case Rotation.None:
                default:
                    rotateFlipType = RotateFlipType.RotateNoneFlipNone;
                    break;
            }
            // RotateFlip changes the bitmap in place.
            bitmap.RotateFlip(rotateFlipType);
        }

    }
}
