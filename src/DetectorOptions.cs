/*
 * Holds a fixed set of settings for a Haar object detector: scaling factor, minimum window size,
 * scaling and search modes, parallel processing, and a suppression flag. Callers outside the class
 * can only build instances through Create, which calls the private constructor. Every setter is
 * private and is called only from that constructor, so the values cannot change once an instance
 * is built. FaceDetector reads these values through the getters before each detection run.
 */
#nullable disable annotations

using Accord.Vision.Detection;

internal sealed class DetectorOptions
{
    private float scalingFactor;
    private ObjectDetectorScalingMode scalingMode;
    private ObjectDetectorSearchMode searchMode;
    private bool useParallelProcessing;
    private int minSize;
    private bool suppressionEnabled;

    /// <summary>
    /// Routes every argument through its private setter without any checks, so a non-positive
    /// scaling factor or minimum size is stored unchanged.
    /// </summary>
    private DetectorOptions(float scalingFactor, int minSize, ObjectDetectorScalingMode scalingMode, ObjectDetectorSearchMode searchMode, bool useParallelProcessing, bool suppressionEnabled)
    {
        SetScalingFactor(scalingFactor);
        SetMinSize(minSize);
        SetScalingMode(scalingMode);
        SetSearchMode(searchMode);
        SetUseParallelProcessing(useParallelProcessing);
        SetSuppressionEnabled(suppressionEnabled);
    }

    public float GetScalingFactor()
    {
        return scalingFactor;
    }

    private void SetScalingFactor(float value)
    {
        scalingFactor = value;
    }

    public ObjectDetectorScalingMode GetScalingMode()
    {
        return scalingMode;
    }

    private void SetScalingMode(ObjectDetectorScalingMode value)
    {
        scalingMode = value;
    }

    public ObjectDetectorSearchMode GetSearchMode()
    {
        return searchMode;
    }

    private void SetSearchMode(ObjectDetectorSearchMode value)
    {
        searchMode = value;
    }

    public bool GetUseParallelProcessing()
    {
        return useParallelProcessing;
    }

    private void SetUseParallelProcessing(bool value)
    {
        useParallelProcessing = value;
    }

    public int GetMinSize()
    {
        return minSize;
    }

    private void SetMinSize(int value)
    {
        minSize = value;
    }

    public bool IsSuppressionEnabled()
    {
        return suppressionEnabled;
    }

    private void SetSuppressionEnabled(bool value)
    {
        suppressionEnabled = value;
    }

    /// <summary>
    /// Suppression is always enabled here because callers cannot choose that flag.
    /// </summary>
    public static DetectorOptions Create(float scalingFactor, int minSize, ObjectDetectorScalingMode scalingMode, ObjectDetectorSearchMode searchMode, bool useParallelProcessing)
    {
        return new DetectorOptions(scalingFactor, minSize, scalingMode, searchMode, useParallelProcessing, true);
    }
}
