// Stands in for Accord.NET's object detector modes; no package registry here serves Accord.NET.
namespace Accord.Vision.Detection;

public enum ObjectDetectorScalingMode
{
    GreaterToSmaller,
    SmallerToGreater
}

/// <summary>
/// Accord also defines Default and Single.
/// </summary>
public enum ObjectDetectorSearchMode
{
    NoOverlap,
    Average
}
