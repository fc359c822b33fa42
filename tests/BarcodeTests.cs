/*
 * Checks the barcode job end to end, and the DataMatrix symbol-size rule on its own. The rotation
 * theory has StartRunner write an upright PNG and a turned one. It decodes the turned one with
 * ZXing and compares it, pixel by pixel, with the upright one turned in code. The empty-text fact
 * expects exit code 2 and no file. The dimension theory builds a DataMatrix directly and checks
 * its dot grid and pixel size.
 */
using System.Drawing;
using System.IO;
using System.Text;
using BarcodeDrawing;
using Xunit;
using ZXing;

namespace Tests
{
    /// <summary>The barcode job (009 drawing through 010's RDatamatrix) and the symbol-size rule it rests on.</summary>
    public class BarcodeTests
    {
        /// <summary>
        /// The text is 26 characters, but ü and ß take two UTF-8 bytes each, so the job reports 28
        /// bytes.
        /// </summary>
        const string Text = "Grüße, parcel #42 to 90210";

        static string Png(string name)
        {
            // Each name maps to a fixed file, so every theory case shares and overwrites the
            // upright "0" picture.
            return Path.Combine(Path.GetTempPath(), "barcode-tests-" + name + ".png");
        }

        [Theory]
        [InlineData(0)]
        [InlineData(90)]
        [InlineData(180)]
        [InlineData(270)]
        public void BarcodeJob_PngReadsBackAsTheText_TurnedByTheRotation(int degrees)
        {
            // The upright picture is written again in each case because it is the reference for
            // the pixel comparison. For 0 degrees, both runs write the same file.
            StartRunner.Run("barcode", Text, Png("0"));
            string output = StartRunner.Run("barcode", Text, Png(degrees.ToString()), degrees.ToString());
            Assert.Contains("DataMatrix 22x22 modules over 28 bytes", output);

            using (var upright = new Bitmap(Png("0")))
            using (var turned = new Bitmap(Png(degrees.ToString())))
            {
                var reader = new BarcodeReader { Options = { PossibleFormats = new[] { BarcodeFormat.DATA_MATRIX } } };
                Result result = reader.Decode(turned);
                Assert.NotNull(result);
                // the symbol holds the text's UTF-8 bytes, one character a byte
                Assert.Equal(Text, Encoding.UTF8.GetString(Encoding.GetEncoding("ISO-8859-1").GetBytes(result.Text)));

                // turned clockwise: the pixel at (x, y) comes from the upright picture at (y, n-1-x), once a quarter
                int n = upright.Width;
                Assert.Equal(new Size(n, n), turned.Size);
                for (int y = 0; y < n; y++)
                    for (int x = 0; x < n; x++)
                    {
                        int sx = x, sy = y;
                        // Worked example with n = 3 and 90 degrees: turned (0,0) takes sx = 0, sy
                        // = 2, the upright picture's bottom-left pixel.
                        for (int quarter = 0; quarter < degrees / 90; quarter++)
                        {
                            int t = sx;
                            sx = sy;
                            sy = n - 1 - t;
                        }
                        Assert.Equal(upright.GetPixel(sx, sy).ToArgb(), turned.GetPixel(x, y).ToArgb());
                    }
            }
        }

        [Fact]
        public void BarcodeJob_EmptyText_IsAUsageError()
        {
            // The file is deleted first, so the File.Exists check below proves that this run wrote
            // nothing.
            File.Delete(Png("empty"));
            int exitCode;
            string output = StartRunner.Run(out exitCode, "barcode", "", Png("empty"));
            Assert.Equal(2, exitCode);
            Assert.Contains("Found empty contents", output);
            Assert.False(File.Exists(Png("empty")));
        }

        [Theory]
        [InlineData(DataMatrix.Dimension.AUTO, 10, 10)]
        [InlineData(DataMatrix.Dimension.C12X36, 12, 36)]
        [InlineData(DataMatrix.Dimension.C16x48, 16, 48)]
        [InlineData(DataMatrix.Dimension.C36X36, 36, 36)]
        [InlineData(DataMatrix.Dimension.C40X40, 40, 40)]
        public void PreferredDimension_SetsTheSymbolSize(DataMatrix.Dimension dimension, int rows, int columns)
        {
            var barcode = new DataMatrix(Encoding.ASCII.GetBytes("1234"), DataMatrix.Encoding.AUTO) { PreferredDimension = dimension };

            // Dots are indexed [row, column]. At 300 dpi, 0.0125 inch is 3.75 pixels, which the
            // expected size takes as 4 a module. For example, C12X36 turned a quarter gives
            // Size(48, 144).
            int[,] dots = barcode.GetBarcodeDots(Rotation.None);
            Assert.Equal(rows, dots.GetLength(0));
            Assert.Equal(columns, dots.GetLength(1));
            // 4 pixels a module at 300 dpi; turned a quarter, the rows run across
            Assert.Equal(new Size(rows * 4, columns * 4), barcode.CalculateBarcodeSize(300, 0.0125f, Rotation.Rotate90));
        }
    }
}
