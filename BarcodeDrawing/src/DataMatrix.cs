/*
 * Builds a DataMatrix symbol from stored bytes, an encoding mode and a preferred dimension,
 * translating these local enums into the RDatamatrix library types. Every entry point, including
 * the drawing methods inherited from Barcode, calls ConfigureBarcode first to create a new
 * RDatamatrix, then CalculateBarcode. Only after those two calls are Width, Height, the dot array
 * or painting used.
 */
using AlmeMex;

namespace BarcodeDrawing
{
    public class DataMatrix : Barcode
    {
        /// <summary>
        /// Data and encoding are fixed here, while PreferredDimension keeps its default of AUTO
        /// (value 0) unless it is set afterwards.
        /// </summary>
        public DataMatrix(byte[] data, Encoding encodingMode)
        {
            BarcodeData = data;
            _encodingMode = encodingMode;
        }

        private Encoding _encodingMode;
        private Encoding EncodingMode { get { return _encodingMode; } }

        #region Enums
        public enum Encoding : uint
        {
            ASCII               =  0,
            AUTO                =  1,
            BASE256             =  2,
            C40                 =  3,
            NONE                =  4,
            TEXT                =  5,
        }

        public enum Dimension : uint
        {
            AUTO                =  0,
            C12X36              =  1,
            C16x48              =  2,
            C40X40              =  3,
            C36X36              =  4,
        }

        public Dimension PreferredDimension { private get; set; }

        #endregion

        #region Overrides

        protected override void ConfigureBarcode(float height, float dpi, float moduleWidth, Rotation rotation)
        {
            // Module size in device pixels. The cast truncates, so adding 0.5 first rounds to
            // nearest for non-negative input, e.g. 0.0125 × 300 = 3.75, plus 0.5 gives 4.25, which
            // becomes 4.
            var pixel = (int) (moduleWidth*dpi + 0.5f);      // round to nearest pixel
            // A new RDatamatrix is created on every call, so changes to colours, data or
            // PreferredDimension made since the last call are picked up.
            BarcodeJ4L = new RDatamatrix()
            {
                 BarForeColor = ForeColor,
                 BarBackColor = BackColor,
                 BarLeftMargin = 0,
                 BarTopMargin = 0,
                 BinaryCode = BarcodeData,
                 DotsPixel = pixel,
                 Encoding = GetEncoding(EncodingMode),
                 PreferredFormat = GetPreferredFormat(PreferredDimension)
            };
        }

        /// <summary>
        /// Returns the pixel size the symbol will have after rotation, so callers can reserve space
        /// without drawing anything.
        /// </summary>
        public System.Drawing.Size CalculateBarcodeSize(float dpi, float moduleWidth, Rotation rotation)
        {
            var height = 0;
            // call configure with 'height' = 0, but we still configure
            ConfigureBarcode(height, dpi, moduleWidth, rotation);
            BarcodeJ4L.CalculateBarcode();


            int width;
            // 90 and 270 degrees swap the axes to match the bitmap that Barcode.RotateBitmap
            // turns, e.g. a symbol computed as 20 by 40 pixels is reported as 40 by 20.
            switch (rotation)
            {
                case Rotation.Rotate90:
                case Rotation.Rotate270:
                    width = BarcodeJ4L.Height;
                    height = BarcodeJ4L.Width;
                    break;
                default:
                    width = BarcodeJ4L.Width;
                    height = BarcodeJ4L.Height;
                    break;
            }

            return new System.Drawing.Size(width, height);
        }

        /// <summary>
        /// Returns the module grid from GetBarcodeArray. A dpi and moduleWidth of 1 give DotsPixel
        /// = (int)(1 + 0.5) = 1, one pixel per module.
        /// </summary>
        public int[,] GetBarcodeDots(Rotation rotation)
        {
            var height = 0;
            // call configure with 'height' = 0, but we still configure
            ConfigureBarcode(height, 1, 1, rotation);
            BarcodeJ4L.CalculateBarcode();

            return BarcodeJ4L.GetBarcodeArray();
        }
        #endregion


        #region statics

        /// <summary>
        /// AUTO and any value outside the enum fall through to DSize.AUTO.
        /// </summary>
        static RDatamatrix.DSize GetPreferredFormat(Dimension preferredDimension)
        {
            switch (preferredDimension)
            {
                case Dimension.C40X40:
                    return RDatamatrix.DSize.C40X40;
                case Dimension.C12X36:
                    return RDatamatrix.DSize.C12X36;
                case Dimension.C16x48:
                    return RDatamatrix.DSize.C16X48;
                case Dimension.C36X36:
                    return RDatamatrix.DSize.C36X36;
                default:
                    return RDatamatrix.DSize.AUTO;
            }

        }

        /// <summary>
        /// NONE and any undefined value fall through to E_NONE.
        /// </summary>
        static RDatamatrix.EncodingType GetEncoding(Encoding encodingMode)
        {
            switch (encodingMode)
            {
                case Encoding.ASCII:
                    return RDatamatrix.EncodingType.E_ASCII;
                case Encoding.AUTO:
                    return RDatamatrix.EncodingType.E_AUTO;
                case Encoding.BASE256:
                    return RDatamatrix.EncodingType.E_BASE256;
                case Encoding.C40:
                    return RDatamatrix.EncodingType.E_C40;
                case Encoding.TEXT:
                    return RDatamatrix.EncodingType.E_TEXT;
                default:
                    return RDatamatrix.EncodingType.E_NONE;
            }
        }

        #endregion
    }
}
