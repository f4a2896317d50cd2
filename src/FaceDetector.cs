/*
 * Finds faces in a bitmap with a Haar cascade detector that is built once in the constructor and
 * reused across calls. DetectFaces returns an empty sequence for a null bitmap. Otherwise Detect
 * copies the options onto the shared detector, fixes its maximum window and suppression, and runs
 * it, and each rectangle found is wrapped in a DetectionResult.
 */
#nullable disable annotations

using System.Linq;
using Accord.Vision.Detection.Cascades;
using Accord.Vision.Detection;

internal sealed class FaceDetector
{
    private HaarObjectDetector detector;

    public FaceDetector()
    {
        detector = new HaarObjectDetector(new FaceHaarCascade());
    }

    internal System.Collections.Generic.IEnumerable<DetectionResult> DetectFaces(
        System.Drawing.Bitmap bitmap,
        DetectorOptions options)
    {
        return bitmap == null
            ? System.Linq.Enumerable.Empty<DetectionResult>()
            : Detect(bitmap, options).Select(rectangle => new DetectionResult(rectangle));
    }

    private System.Collections.Generic.IEnumerable<System.Drawing.Rectangle> Detect(
        System.Drawing.Bitmap bitmap,
        DetectorOptions options)
    {
        detector.MinSize = new System.Drawing.Size(options.GetMinSize(), options.GetMinSize());
        detector.ScalingFactor = options.GetScalingFactor();
        detector.ScalingMode = options.GetScalingMode();
        detector.SearchMode = options.GetSearchMode();
        detector.UseParallelProcessing = options.GetUseParallelProcessing();
        detector.MaxSize = new System.Drawing.Size(600, 600);
        detector.Suppression = 1;

        return detector.ProcessFrame(bitmap);
    }
}
