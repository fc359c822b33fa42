using System;
using System.Drawing;

namespace AlmeMex
{
    /// <summary>
    /// Draws onto a Graphics supplied by the caller and never disposes it. The parameterless
    /// constructor leaves Graphics null, so it must be assigned before any draw, measure or clear
    /// call.
    /// </summary>
    public class GDIBarcodeCanvas : IBarcodeDrawingCanvas
    {
        /// <summary>
        /// Graphics Object for the draw barcode
        /// </summary>
        public Graphics Graphics;

        private Color colorForeground;
        private Color colorBackground;

        #region Private Member Variables

        /// <summary>
        /// A float value specifies the horizontal offset
        /// </summary>
        private float offsetX;

        /// <summary>
        /// A float value specifies the vertical offset
        /// </summary>
        private float offsetY;

        /// <summary>
        /// A float value specifies the angle
        /// </summary>
        private float angle;

        #endregion

        /// <summary>
        /// Gets or sets the foreground color
        /// </summary>
        /// <returns>A Structure.</returns>
        public Color ForegroundColor
        {
            get { return colorForeground; }
            set { colorForeground = value; }
        }

        /// <summary>
        /// Gets or sets the background color
        /// </summary>
        /// <returns>A Structure.</returns>
        public Color BackgroundColor
        {
            get { return colorBackground; }
            set { colorBackground = value; }
        }
        /// <summary>
        /// Gets or sets the horizonatal offset position
        /// </summary>
        public float OffsetX
        {
            get
            {
                return offsetX;
            }
            set
            {
                offsetX = value;
            }
        }

        /// <summary>
        /// Gets or sets the vertical offset position
        /// </summary>
        public float OffsetY
        {
            get
            {
                return offsetY;
            }
            set
            {
                offsetY = value;
            }
        }

        /// <summary>
        /// Gets or sets the angle of rotation
        /// </summary>
        public float Angle
        {
            get
            {
                return angle;
            }
            set
            {
                angle = value;
            }
        }

        /// <summary>
        /// Creates an instance of the GDIBarcode Canvas class.
        /// </summary>
        public GDIBarcodeCanvas()
        {
            // The defaults give dark bars on a light ground.
            ForegroundColor = Color.Black;
            BackgroundColor = Color.White;
        }

        public GDIBarcodeCanvas(Graphics g) :
            this()
        {
            Graphics = g;
        }

        public void SetUp(RectangleF bounds, bool center, int width, int height, float dpi)
        {

        }

        /// <summary>
        /// Fills the interior of a rectangle with a Brush..
        /// </summary>
        /// <param name="rectangle">A Rectangle structure that represents the rectangle to fill.</param>
        public void FillRectangle(RectangleF rectangle)
        {
            // A brush is made per call so that it takes ForegroundColor as it stands now. It is
            // disposed at once to release its GDI+ handle.
            using (var brush = new SolidBrush(ForegroundColor))
            {
                Graphics.FillRectangle(brush, rectangle);
            }
        }

        /// <summary>
        /// Fills the interiors of a series of rectangle with a Brush..
        /// </summary>
        /// <param name="rectangles">An array of Rectangle structures that represents the rectangles to fill.</param>
        public void FillRectangles(RectangleF[] rectangles)
        {
            // One brush and one GDI+ call cover the whole array, so every bar gets the same
            // colour.
            using (var brush = new SolidBrush(ForegroundColor))
            {
                Graphics.FillRectangles(brush, rectangles);
            }
        }

        /// <summary>
        /// Measures the specified string when drawn with the specified Font.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="font">A Font object that defines the text format of the string</param>
        /// <returns>A SizeF structure</returns>
        public SizeF MeasureString(string text, Font font)
        {
            // The size is in the current page units of Graphics and should be taken from the same
            // Graphics that will draw the text.
            return Graphics.MeasureString(text, font);
        }

        /// <summary>
        /// Draws string on location specified
        /// </summary>
        /// <param name="text">The string to be drawn</param>
        /// <param name="font">Font used for drawing string</param>
        /// <param name="position">Start position for the string</param>
        public void DrawString(string text, Font font, PointF position)
        {
            using (var brush = new SolidBrush(ForegroundColor))
            {
                Graphics.DrawString(text, font, brush, position);
            }
        }

        /// <summary>
        /// Clears the entire drawing surface and fills it with the specified background color.
        /// </summary>
        public void Clear(float width, float height)
        {
            using (var brush = new SolidBrush(BackgroundColor))
            {
                // Only the width × height area from the origin is painted, in the current
                // coordinates of Graphics. Any transform or clip already set on it still applies,
                // unlike Graphics.Clear, which would fill the whole clip region.
                Graphics.FillRectangle(brush, new RectangleF(0, 0, width, height));
            }
        }
    }
}
