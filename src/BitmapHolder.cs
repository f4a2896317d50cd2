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
        bool flag = bitmap == null;

        if (flag)
        {
            return;
        }

        action(bitmap);
    }
}
