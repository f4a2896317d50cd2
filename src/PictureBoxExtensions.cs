/*
 * Draws a rectangle outline of the given color and pen width straight onto a picture box's surface
 * through a temporary Graphics object.
 */
#nullable disable annotations

public static class PictureBoxExtensions
{
    public static void DrawBoundingBox(this System.Windows.Forms.PictureBox pictureBox, System.Drawing.Rectangle rectangle, System.Drawing.Color color, float width)
    {
        using System.Drawing.Graphics graphics = pictureBox.CreateGraphics();
        var pen = new System.Drawing.Pen(new System.Drawing.SolidBrush(color), width);
        graphics.DrawRectangle(pen, rectangle);
    }
}
