// Stands in for Accord.NET's grayscale and histogram equalization filters; no package registry here serves Accord.NET.
using System.Drawing;
using System.Drawing.Imaging;

namespace Accord.Imaging.Filters;

public sealed class Grayscale
{
    readonly double red, green, blue;

    public Grayscale(double cr, double cg, double cb)
    {
        red = cr;
        green = cg;
        blue = cb;
    }

    // A new 8-bit grayscale bitmap, each pixel the weighted sum of the source's red, green and blue.
    public Bitmap Apply(Bitmap image)
    {
        byte[] source = GrayPixels.Read(image, PixelFormat.Format24bppRgb, out int sourceStride);
        var result = new Bitmap(image.Width, image.Height, PixelFormat.Format8bppIndexed);
        var palette = result.Palette;
        for (int i = 0; i < 256; i++)
            palette.Entries[i] = Color.FromArgb(i, i, i);
        result.Palette = palette;

        byte[] gray = GrayPixels.Read(result, PixelFormat.Format8bppIndexed, out int stride);
        for (int y = 0; y < image.Height; y++)
            for (int x = 0; x < image.Width; x++)
            {
                int s = y * sourceStride + x * 3;
                gray[y * stride + x] = (byte)(red * source[s + 2] + green * source[s + 1] + blue * source[s]);
            }
        GrayPixels.Write(result, gray);

        return result;
    }
}

public sealed class HistogramEqualization
{
    // Spreads the gray levels of an 8-bit grayscale bitmap over the whole range by their cumulative histogram.
    public void ApplyInPlace(Bitmap image)
    {
        byte[] gray = GrayPixels.Read(image, PixelFormat.Format8bppIndexed, out int stride);
        var cumulative = new long[256];
        for (int y = 0; y < image.Height; y++)
            for (int x = 0; x < image.Width; x++)
                cumulative[gray[y * stride + x]]++;
        for (int i = 1; i < 256; i++)
            cumulative[i] += cumulative[i - 1];

        long pixels = (long)image.Width * image.Height;
        for (int y = 0; y < image.Height; y++)
            for (int x = 0; x < image.Width; x++)
                gray[y * stride + x] = (byte)(cumulative[gray[y * stride + x]] * 255 / pixels);
        GrayPixels.Write(image, gray);
    }
}
