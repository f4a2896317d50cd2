// Stands in for Accord.NET's Haar object detector; no package registry here serves Accord.NET.
// It slides the cascade's window over the image at each size, as Viola and Jones describe.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading.Tasks;
using Accord.Imaging;

namespace Accord.Vision.Detection;

/// <summary>
/// Detects objects by running a cascade of stumps over integral sums of the image at each window
/// size from MinSize up to MaxSize, then merges or drops overlapping hits by the search mode, as
/// Accord.NET's detector works in outline.
/// </summary>
public sealed class HaarObjectDetector
{
    readonly HaarCascade cascade;
    float scalingFactor = 1.2f;
    long[] sums, squares;
    int integralWidth;

    public HaarObjectDetector(HaarCascade cascade)
    {
        this.cascade = cascade;
    }

    /// <summary>
    /// MinSize stays empty unless it is set, so the smallest window is the cascade's own size
    /// (scale 1); Accord.NET's one-argument constructor sets it to 15 by 15 instead.
    /// </summary>
    public Size MinSize { get; set; }

    public Size MaxSize { get; set; }

    public float ScalingFactor
    {
        get { return scalingFactor; }
        set { scalingFactor = value > 1 ? value : throw new ArgumentOutOfRangeException(nameof(value), "The scaling factor must be greater than 1."); }
    }

    public ObjectDetectorScalingMode ScalingMode { get; set; }

    public ObjectDetectorSearchMode SearchMode { get; set; }

    public bool UseParallelProcessing { get; set; }

    public int Suppression { get; set; }

    // The objects found in an 8-bit grayscale bitmap.
    public Rectangle[] ProcessFrame(Bitmap image)
    {
        Integrate(image);

        var scales = new List<double>();
        double last = Math.Min(Math.Min(MaxSize.Width, image.Width) / (double)cascade.Width, Math.Min(MaxSize.Height, image.Height) / (double)cascade.Height);
        for (double scale = Math.Max(1, Math.Max(MinSize.Width / (double)cascade.Width, MinSize.Height / (double)cascade.Height)); scale <= last; scale *= scalingFactor)
            scales.Add(scale);
        if (ScalingMode == ObjectDetectorScalingMode.GreaterToSmaller)
            scales.Reverse();

        var found = new List<Rectangle>();
        foreach (double scale in scales)
            foreach (var hit in Scan(image.Size, scale))
                if (SearchMode == ObjectDetectorSearchMode.Average || !found.Any(hit.IntersectsWith))
                    found.Add(hit);

        return SearchMode == ObjectDetectorSearchMode.Average ? Group(found) : found.ToArray();
    }

    void Integrate(Bitmap image)
    {
        byte[] gray = GrayPixels.Read(image, PixelFormat.Format8bppIndexed, out int stride);
        integralWidth = image.Width + 1;
        sums = new long[integralWidth * (image.Height + 1)];
        squares = new long[sums.Length];
        for (int y = 0; y < image.Height; y++)
        {
            long rowSum = 0, rowSquares = 0;
            for (int x = 0; x < image.Width; x++)
            {
                int value = gray[y * stride + x];
                rowSum += value;
                rowSquares += value * value;
                int i = (y + 1) * integralWidth + x + 1;
                sums[i] = sums[i - integralWidth] + rowSum;
                squares[i] = squares[i - integralWidth] + rowSquares;
            }
        }
    }

    long Sum(long[] integral, int x, int y, int w, int h)
    {
        return integral[(y + h) * integralWidth + x + w] - integral[y * integralWidth + x + w] - integral[(y + h) * integralWidth + x] + integral[y * integralWidth + x];
    }

    // The windows of one size that hold an object, row by row, each row's windows from left to right.
    IEnumerable<Rectangle> Scan(Size image, double scale)
    {
        int width = (int)(cascade.Width * scale), height = (int)(cascade.Height * scale);
        int step = Math.Max(1, width / 20);
        var rows = new List<Rectangle>[(image.Height - height) / step + 1];

        void ScanRow(int row)
        {
            rows[row] = new List<Rectangle>();
            for (int x = 0; x + width <= image.Width; x += step)
                if (Holds(x, row * step, width, height, scale))
                    rows[row].Add(new Rectangle(x, row * step, width, height));
        }

        if (UseParallelProcessing)
            Parallel.For(0, rows.Length, ScanRow);
        else
            for (int row = 0; row < rows.Length; row++)
                ScanRow(row);

        return rows.SelectMany(row => row);
    }

    // Whether the window passes every stage: each feature is weighed against its threshold times the standard deviation
    // of the window less a border of one cascade pixel, the area the cascade's thresholds are normalised by.
    bool Holds(int x, int y, int width, int height, double scale)
    {
        int border = (int)Math.Round(scale), innerWidth = width - 2 * border, innerHeight = height - 2 * border;
        double inverseArea = 1.0 / (innerWidth * innerHeight);
        double mean = Sum(sums, x + border, y + border, innerWidth, innerHeight) * inverseArea;
        double variance = Sum(squares, x + border, y + border, innerWidth, innerHeight) * inverseArea - mean * mean;
        double deviation = variance > 0 ? Math.Sqrt(variance) : 1;

        foreach (var stage in cascade.Stages)
        {
            double total = 0;
            foreach (var stump in stage.Stumps)
            {
                double feature = 0;
                foreach (double[] rect in stump.Rects)
                    feature += rect[4] * Sum(sums, x + (int)(rect[0] * scale), y + (int)(rect[1] * scale), (int)(rect[2] * scale), (int)(rect[3] * scale));
                total += feature * inverseArea < stump.Threshold * deviation ? stump.Left : stump.Right;
            }
            if (total < stage.Threshold)
                return false;
        }
        return true;
    }

    // Overlapping hits form a group; a group of at least Suppression hits gives their mean rectangle.
    Rectangle[] Group(List<Rectangle> hits)
    {
        var groups = new List<List<Rectangle>>();
        foreach (var hit in hits)
        {
            var joined = groups.Where(group => group.Any(hit.IntersectsWith)).ToList();
            var merged = new List<Rectangle> { hit };
            foreach (var group in joined)
            {
                merged.AddRange(group);
                groups.Remove(group);
            }
            groups.Add(merged);
        }

        return groups.Where(group => group.Count >= Suppression)
            .Select(group => new Rectangle((int)group.Average(r => r.X), (int)group.Average(r => r.Y), (int)group.Average(r => r.Width), (int)group.Average(r => r.Height)))
            .ToArray();
    }
}
