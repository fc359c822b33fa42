// The start's barcode job: label printing draws a DataMatrix onto a label through 009's DataMatrix.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using BarcodeDrawing;

namespace Start
{
    public static partial class Program
    {
        const int BarcodeDpi = 300;
        const float BarcodeModuleWidth = 0.0125f;  // inches: 4 pixels a module at 300 dpi
        const int BarcodeQuietZone = 16;           // pixels of white around the symbol

        /// <summary>
        /// barcode TEXT OUT.png [ROTATION]: a DataMatrix over the UTF-8 bytes of TEXT, drawn on a white label
        /// bitmap and saved as PNG. ROTATION is 0, 90, 180 or 270.
        /// </summary>
        static int BarcodeCommand(string[] args)
        {
            string text = Arg(args, 0, "TEXT");
            string outPath = Arg(args, 1, "OUT.png");
            Rotation rotation = Rotation.None;
            if (args.Length > 2 && !(Enum.TryParse(args[2], out rotation) && Enum.IsDefined(typeof(Rotation), rotation)))
                throw new UsageException("ROTATION must be 0, 90, 180 or 270, not " + args[2]);

            byte[] data = System.Text.Encoding.UTF8.GetBytes(text);
            var barcode = new DataMatrix(data, DataMatrix.Encoding.AUTO);
            Size size;
            try
            {
                size = DataMatrixDrawingHelper.CalculateBarcodeSize(barcode, BarcodeModuleWidth, BarcodeDpi, rotation);
            }
            catch (ArgumentException e)
            {
                throw new UsageException("cannot encode TEXT as a DataMatrix: " + e.Message);
            }

            using (var label = new Bitmap(size.Width + 2 * BarcodeQuietZone, size.Height + 2 * BarcodeQuietZone))
            {
                label.SetResolution(BarcodeDpi, BarcodeDpi);
                using (var graphics = Graphics.FromImage(label))
                {
                    graphics.Clear(Color.White);
                    graphics.DrawBarcodeExtension(barcode, 0, BarcodeModuleWidth, BarcodeDpi, rotation,
                        new Point(BarcodeQuietZone, BarcodeQuietZone));
                }
                label.Save(outPath, ImageFormat.Png);
                int[,] dots = DataMatrixDrawingHelper.GetBarcodeDots(barcode, rotation);
                Console.WriteLine("{0}: DataMatrix {1}x{2} modules over {3} bytes, {4}x{5} pixels at {6} dpi, rotation {7}",
                    outPath, dots.GetLength(0), dots.GetLength(1), data.Length, label.Width, label.Height, BarcodeDpi, (int) rotation);
            }
            return 0;
        }
    }
}
