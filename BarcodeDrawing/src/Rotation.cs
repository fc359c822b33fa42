/*
 * Rotation angles in degrees, turned into RotateFlip types by Barcode.
 */
namespace BarcodeDrawing
{
    public enum Rotation
    {
        None = 0,
        Rotate90 = 90,
        Rotate180 = 180,
        Rotate270 = 270
    }
}
