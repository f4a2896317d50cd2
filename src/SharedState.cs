using System.Threading;

internal static class SharedState
{
    /// <summary>
    /// Held in a static field so the owned mutex stays reachable until the process exits.
    /// </summary>
    static Mutex instanceMutex;

    // Takes the program's named mutex for the life of the process; false when another instance holds it.
    internal static bool TryInitialize()
    {
        var mutex = new Mutex(true, "FaceDetectionApp.SingleInstance", out bool createdNew);
        if (createdNew)
            instanceMutex = mutex;

        return createdNew;
    }
}
