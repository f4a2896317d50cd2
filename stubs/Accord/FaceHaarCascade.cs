// Stands in for Accord.NET's frontal face cascade; no package registry here serves Accord.NET.
// The model is OpenCV's, from Debian's opencv-data package.
namespace Accord.Vision.Detection.Cascades;

public sealed class FaceHaarCascade : HaarCascade
{
    /// <summary>
    /// Accord's cascade is built into its code; this stub reads a file instead.
    /// </summary>
    public FaceHaarCascade() : base("/usr/share/opencv4/haarcascades/haarcascade_frontalface_alt.xml")
    {
    }
}
