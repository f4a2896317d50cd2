/*
 * Chains image filters over one held bitmap, each step replacing or modifying it and returning the
 * pipeline for the next call.
 */
using System.Drawing;
using Accord.Imaging.Filters;

internal sealed class ImagePipeline
{
    Bitmap bitmap;

    public ImagePipeline(Bitmap source) { bitmap = source; }
    public Bitmap GetBitmap() { return bitmap; }

    internal ImagePipeline ApplyGrayscale()
    {
        // The three channel weights sum to 1.0, so a pure white pixel stays white.
        var filter = new Grayscale(0.2125, 0.7154, 0.0721);
        bitmap = filter.Apply(bitmap);

        return this;
    }

    internal ImagePipeline ApplyHistogramEqualization()
    {
        var filter = new HistogramEqualization();
        filter.ApplyInPlace(bitmap);

        return this;
    }

    internal ImagePipeline Resize(Size size)
    {
        bitmap = new Bitmap(bitmap, size);

        return this;
    }
}
