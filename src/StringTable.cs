// The program's string table: names, bound members and the text of the user interface.
internal static class StringTable
{
    /// <summary>
    /// Gives the fixed string for an id through a single switch, with nothing built or cached. An
    /// id must match a case exactly, because the ids are neither contiguous nor in one order: the
    /// last case lies above all the others.
    /// </summary>
    internal static string GetString(int id)
    {
        switch (id)
        {
            case -1255823136: return "Text";
            // This is a composite format with four placeholders, so it needs string.Format with at
            // least four arguments, in the order X, Y, Width, Height; with fewer, the call throws
            // a FormatException.
            case -1255823150: return "X: {0}, Y: {1}, Width: {2}, Height: {3}";
            case -1255823171: return "SelectedItem";
            case -1255823186: return "ScalingMode";
            case -1255823203: return "ScaleFactor";
            case -1255823217: return "MinNeighbors";
            case -1255823233: return "Enabled";
            case -1255823252: return "toolbarPanel";
            case -1255823266: return "SearchMode";
            case -1255823295: return "Checked";
            case -1255823302: return "scalingModeLabel";
            case -1255823315: return "Scaling mode:";
            case -1255823333: return "enabledCheckBox";
            case -1255823350: return "scalingModeComboBox";
            case -1255823372: return "Neighbors:";
            case -1255823388: return "scaleFactorTextBox";
            case -1255823393: return "minNeighborsTextBox";
            // This is the same text the form tests expect in the neighbours box, as "1.1" is for
            // the scale-factor box.
            case -1255823411: return "5";
            case -1255823419: return "minNeighborsLabel";
            case -1255823448: return "Scale factor:";
            case -1255823477: return "1.1";
            case -1255823483: return "scaleFactorLabel";
            case -1255823493: return "searchModeComboBox";
            case -1255823498: return "searchModeLabel";
            case -1255823516: return "Search:";
            case -1255823524: return "detectButton";
            case -1255823540: return "Detect";
            case -1255823562: return "imagePanel";
            case -1255823579: return "pictureBox";
            case -1255823598: return "openButton";
            case -1255823609: return "Open image";
            case -1255823626: return "openFileButton";
            case -1255823644: return "Open";
            case -1255823657: return "DetectorSettingsForm";
            case -1255823677: return "Face detection";
            case -1255823691: return "DetectorMainForm";
            case -1255823721: return "detectFacesButton";
            case -1255823739: return "checkBox1";
            case -1255823860: return "FaceDetectionApp.LocalizedResources";
            case -1255821347: return "Information";
            // An id with no case throws rather than giving null or an empty string, so a caller
            // with a wrong id fails at once.
            default: throw new System.ArgumentOutOfRangeException(nameof(id));
        }
    }
}
