using System.Drawing;
using System.Linq;
using Accord.Vision.Detection;
using Xunit;

public class DetectFacesTests
{
    // The steps of the forms' DetectFaces, with the forms' default options.
    static Rectangle[] Detect(Bitmap photo)
    {
        // A null photo skips the filters, so FaceDetector's own null check gives the empty result.
        var grayscale = photo == null ? null : new ImagePipeline(photo).ApplyGrayscale().ApplyHistogramEqualization().GetBitmap();
        // These are the defaults FormTests expects on the forms: 1.1, 5, Average, GreaterToSmaller
        // and enabled.
        var options = DetectorOptions.Create(1.1F, 5, ObjectDetectorScalingMode.GreaterToSmaller, ObjectDetectorSearchMode.Average, true);
        return new FaceDetector().DetectFaces(grayscale, options).Select(result => result.GetBounds()).ToArray();
    }

    [Fact]
    public void APortraitGivesOneFrameOnTheFace()
    {
        // Single fails on none or on several frames, so overlapping hits must merge into one.
        var face = Assert.Single(Detect(new Bitmap("/usr/share/matplotlib/mpl-data/sample_data/grace_hopper.jpg")));

        // Her face, hat brim to chin, and the point between her eyes.
        Assert.True(new Rectangle(100, 60, 320, 320).Contains(face), face.ToString());
        Assert.True(face.Contains(265, 195), face.ToString());
    }

    [Fact]
    public void NoPhotoGivesNoResult()
    {
        Assert.Empty(Detect(null));
    }
}
