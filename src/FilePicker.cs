/*
 * Shows an open-file dialog limited to image extensions and passes the chosen path to the callback
 * only when the user confirms.
 */
#nullable disable annotations

internal sealed class FilePicker
{
    public FilePicker()
    {
    }

    internal void PickFile(System.Action<string> onFileSelected)
    {
        using var dialog = new System.Windows.Forms.OpenFileDialog();
        dialog.Filter = "Фотографии|*.jpg;*.jpeg;*.png;*.bmp";
        if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
        {
            return;
        }

        onFileSelected(dialog.FileName);
    }
}
