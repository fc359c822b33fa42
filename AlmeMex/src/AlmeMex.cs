/*
 * Declares two contracts: a drawing surface with colors, offsets, an angle, and rectangle and text
 * primitives, and a barcode with integer Width and Height that can be calculated and then painted
 * onto any such surface.
 */
using System.Drawing;
using System.Drawing.Text;
using Microsoft.VisualBasic;
namespace AlmeMex
{
    /// <summary>
    /// Implementations supply the real rendering target, so barcode code can draw through these
    /// members without depending on a concrete graphics type.
    /// </summary>
    public interface IBarcodeDrawingCanvas
    {
        Color ForegroundColor {
            get;
            set;
        }

        Color BackgroundColor {
            get;
            set;
        }

        float OffsetX {
            get;
            set;
        }

        float OffsetY {
            get;
            set;
        }

        float Angle {
            get;
            set;
        }

        void SetUp(RectangleF bounds, bool center, int width, int height, float dpi);

        void FillRectangle(RectangleF rectangle);

        void FillRectangles(RectangleF[] rectangles);

        SizeF MeasureString(string text, Font font);

        void DrawString(string text, Font font, PointF position);

        void Clear(float width, float height);
    }

    public interface IAlmeMex
    {
        void CalculateBarcode();

        /// <summary>
        /// The canvas is passed in on each call rather than held, so one barcode instance can paint
        /// onto different surfaces.
        /// </summary>
        void PaintBarcode(IBarcodeDrawingCanvas canvas);

        int Width {
            get;
        }

        int Height {
            get;
        }
    }
}
