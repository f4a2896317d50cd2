/*
 * Returns at once if shared state fails to initialize; otherwise it runs the detector settings
 * form.
 */
using System;
using System.Windows.Forms;

internal static class Program
{
    [STAThread]
    static void Main()
    {
        if (!SharedState.TryInitialize()) return;

        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        Application.Run(new DetectorSettingsForm());
    }
}
