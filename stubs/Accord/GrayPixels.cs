// Part of the stand-in for Accord.NET; no package registry here serves Accord.NET.
// Reads and writes the bytes of a bitmap, row by row with the bitmap's stride.
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Accord.Imaging;

internal static class GrayPixels
{
    internal static byte[] Read(Bitmap image, PixelFormat format, out int stride)
    {
        var data = image.LockBits(new Rectangle(Point.Empty, image.Size), ImageLockMode.ReadOnly, format);
        stride = data.Stride;
        var bytes = new byte[stride * image.Height];
        Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
        image.UnlockBits(data);
        return bytes;
    }

    internal static void Write(Bitmap image, byte[] bytes)
    {
        var data = image.LockBits(new Rectangle(Point.Empty, image.Size), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
        Marshal.Copy(bytes, 0, data.Scan0, bytes.Length);
        image.UnlockBits(data);
    }
}
