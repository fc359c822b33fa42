/*
 * Extension and static helpers that draw a barcode onto an existing Graphics at a given point and
 * pass size and dot queries on to DataMatrix.
 */
using System.Drawing.Drawing2D;

namespace BarcodeDrawing
{
    public static class DataMatrixDrawingHelper
    {
        /// <summary>
        /// The bitmap is drawn into a rectangle equal to its pixel size, so the DPI set on it does
        /// not rescale it. NearestNeighbor keeps module edges hard, and Save/Restore puts the
        /// caller's settings back afterwards.
        /// </summary>
        public static void DrawBarcodeExtension(this System.Drawing.Graphics canvas, Barcode barcode, int height, float moduleWidth, int dpi, Rotation barcodeRotation, System.Drawing.Point pt)
        {
            using (var img = barcode.DrawBarcode(height, dpi, moduleWidth, barcodeRotation))
            {
                float imageWidth = img.Width;
                float imageHeight = img.Height;
                GraphicsState state = canvas.Save();
                canvas.InterpolationMode = InterpolationMode.NearestNeighbor;
                canvas.PixelOffsetMode = PixelOffsetMode.HighQuality; //fix scale issue.
                canvas.DrawImage(img, new System.Drawing.RectangleF(new System.Drawing.PointF(pt.X, pt.Y), new System.Drawing.SizeF(imageWidth, imageHeight)));
                canvas.Restore(state);
            }
        }

        public static System.Drawing.Size CalculateBarcodeSize(DataMatrix barcode, float moduleWidth, int dpi, Rotation barcodeRotation)
        {
            return barcode.CalculateBarcodeSize(dpi, moduleWidth, barcodeRotation);
        }

        public static int[,] GetBarcodeDots(DataMatrix barcode, Rotation barcodeRotation)
        {
            return barcode.GetBarcodeDots(barcodeRotation);
        }


    }
}
