/*
 * Holds a bitmap that may be null and runs a caller's action on it only when one was supplied.
 */
#nullable disable annotations

internal sealed class BitmapHolder
{
    private System.Drawing.Bitmap bitmap = null;
    public BitmapHolder(System.Drawing.Bitmap bitmap)
    {
        this.bitmap = bitmap;
    }

    internal void InvokeIfLoaded(System.Action<System.Drawing.Bitmap> action)
    {
        if (bitmap == null)
        {
            return;
        }

        action(bitmap);
    }
}
