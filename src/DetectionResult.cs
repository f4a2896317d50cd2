/*
 * Holds one detected rectangle, returns it through GetBounds and formats its position and size as
 * text.
 */
using System.Drawing;

internal sealed class DetectionResult
{
    Rectangle bounds;

    public DetectionResult(Rectangle rectangle) { bounds = rectangle; }
    public Rectangle GetBounds() { return bounds; }

    public override string ToString()
    {
        return string.Format(StringTable.GetString(-1255823150), bounds.X, bounds.Y, bounds.Width, bounds.Height);
    }
}
