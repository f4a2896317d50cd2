// Stands in for Accord.NET's Haar cascade; no package registry here serves Accord.NET.
// It reads a stump-based cascade from an OpenCV cascade file.
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Accord.Vision.Detection;

public class HaarCascade
{
    protected HaarCascade(string path)
    {
        var cascade = XDocument.Load(path).Root.Element("cascade");
        Width = (int)cascade.Element("width");
        Height = (int)cascade.Element("height");

        var features = cascade.Element("features").Elements()
            .Select(feature => feature.Element("rects").Elements().Select(rect => Numbers(rect.Value)).ToArray())
            .ToArray();

        Stages = cascade.Element("stages").Elements()
            .Select(stage => (Numbers(stage.Element("stageThreshold").Value)[0],
                stage.Element("weakClassifiers").Elements().Select(classifier =>
                {
                    double[] node = Numbers(classifier.Element("internalNodes").Value);
                    double[] leaves = Numbers(classifier.Element("leafValues").Value);
                    return (features[(int)node[2]], node[3], leaves[0], leaves[1]);
                }).ToArray()))
            .ToArray();
    }

    internal int Width { get; }

    internal int Height { get; }

    // Each stump: the feature's rectangles (x, y, width, height, weight), its threshold and its two leaf values.
    internal (double Threshold, (double[][] Rects, double Threshold, double Left, double Right)[] Stumps)[] Stages { get; }

    static double[] Numbers(string text)
    {
        return text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
            .Select(number => double.Parse(number, CultureInfo.InvariantCulture))
            .ToArray();
    }
}
