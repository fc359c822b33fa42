using System.Collections.Generic;
using System.Drawing;
using ZXing;
using ZXing.Common;
using ZXing.Datamatrix;
using ZXing.Datamatrix.Encoder;

namespace AlmeMex
{
    /// <summary>
    /// DataMatrix (ECC 200) symbol over BinaryCode. ZXing.Net's DataMatrixWriter does the encoding;
    /// this class sizes the symbol in pixels and paints its dark modules through a canvas.
    /// Width and Height count DotsPixel pixels a module plus BarLeftMargin on the left and on the right and
    /// BarTopMargin on the top and at the bottom; they are set by CalculateBarcode.
    /// </summary>
    public class RDatamatrix : IAlmeMex
    {
        /// <summary>Symbol size, rows x columns of modules; AUTO takes the smallest symbol the data fits.</summary>
        public enum DSize
        {
            AUTO,
            C12X36,
            C16X48,
            C40X40,
            C36X36,
        }

        /// <summary>The encodation the data starts in; E_AUTO and E_NONE leave the choice to the encoder.</summary>
        public enum EncodingType
        {
            E_ASCII,
            E_AUTO,
            E_BASE256,
            E_C40,
            E_NONE,
            E_TEXT,
        }

        private BitMatrix modules;

        public Color BarForeColor { get; set; } = Color.Black;

        public Color BarBackColor { get; set; } = Color.White;

        /// <summary>Pixels of background left and right of the symbol.</summary>
        public int BarLeftMargin { get; set; }

        /// <summary>Pixels of background above and below the symbol.</summary>
        public int BarTopMargin { get; set; }

        public byte[] BinaryCode { get; set; }

        /// <summary>Pixels a module is wide and high.</summary>
        public int DotsPixel { get; set; } = 1;

        public EncodingType Encoding { get; set; } = EncodingType.E_AUTO;

        public DSize PreferredFormat { get; set; } = DSize.AUTO;

        public int Width { get; private set; }

        public int Height { get; private set; }

        /// <summary>
        /// Encodes BinaryCode and sets Width and Height. ZXing throws an ArgumentException for empty data or
        /// data that does not fit the preferred size.
        /// </summary>
        public void CalculateBarcode()
        {
            var hints = new Dictionary<EncodeHintType, object>();
            switch (Encoding)
            {
                case EncodingType.E_ASCII: hints[EncodeHintType.DATA_MATRIX_DEFAULT_ENCODATION] = Encodation.ASCII; break;
                case EncodingType.E_BASE256: hints[EncodeHintType.DATA_MATRIX_DEFAULT_ENCODATION] = Encodation.BASE256; break;
                case EncodingType.E_C40: hints[EncodeHintType.DATA_MATRIX_DEFAULT_ENCODATION] = Encodation.C40; break;
                case EncodingType.E_TEXT: hints[EncodeHintType.DATA_MATRIX_DEFAULT_ENCODATION] = Encodation.TEXT; break;
            }
            // ZXing's Dimension is columns x rows.
            Dimension size = null;
            switch (PreferredFormat)
            {
                case DSize.C12X36: size = new Dimension(36, 12); break;
                case DSize.C16X48: size = new Dimension(48, 16); break;
                case DSize.C40X40: size = new Dimension(40, 40); break;
                case DSize.C36X36: size = new Dimension(36, 36); break;
            }
            if (size != null)
            {
                hints[EncodeHintType.MIN_SIZE] = size;
                hints[EncodeHintType.MAX_SIZE] = size;
            }

            // Each byte goes in as the character of the same number, which the encoder writes as that byte.
            var contents = new char[BinaryCode == null ? 0 : BinaryCode.Length];
            for (int i = 0; i < contents.Length; i++)
                contents[i] = (char) BinaryCode[i];
            modules = new DataMatrixWriter().encode(new string(contents), BarcodeFormat.DATA_MATRIX, 0, 0, hints);

            Width = modules.Width * DotsPixel + 2 * BarLeftMargin;
            Height = modules.Height * DotsPixel + 2 * BarTopMargin;
        }

        /// <summary>Fills Width x Height with BarBackColor, then the dark modules with BarForeColor.</summary>
        public void PaintBarcode(IBarcodeDrawingCanvas canvas)
        {
            canvas.BackgroundColor = BarBackColor;
            canvas.ForegroundColor = BarForeColor;
            canvas.Clear(Width, Height);

            var dots = new List<RectangleF>();
            for (int y = 0; y < modules.Height; y++)
                for (int x = 0; x < modules.Width; x++)
                    if (modules[x, y])
                        dots.Add(new RectangleF(BarLeftMargin + x * DotsPixel, BarTopMargin + y * DotsPixel, DotsPixel, DotsPixel));
            canvas.FillRectangles(dots.ToArray());
        }

        /// <summary>The modules of the symbol as [row, column], 1 for dark and 0 for light.</summary>
        public int[,] GetBarcodeArray()
        {
            var array = new int[modules.Height, modules.Width];
            for (int y = 0; y < modules.Height; y++)
                for (int x = 0; x < modules.Width; x++)
                    array[y, x] = modules[x, y] ? 1 : 0;
            return array;
        }
    }
}
