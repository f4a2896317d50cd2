/*
 * Builds both option forms and the message dialog without showing them, then checks their
 * controls: the named option controls must hold their defaults, and the dialog must have one
 * button per choice and an icon.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Accord.Vision.Detection;
using Xunit;

public class FormTests
{
    /// <summary>
    /// Searches child controls at every depth and fails unless exactly one control has the name, so
    /// a renamed or duplicated control fails here.
    /// </summary>
    static T Find<T>(Form form, string name) where T : Control
    {
        return (T)Assert.Single(form.Controls.Find(name, true));
    }

    // The bindings join each option control to the form's property of that name, which shows its default.
    [Theory]
    [InlineData(typeof(DetectorSettingsForm))]
    [InlineData(typeof(DetectorMainForm))]
    public void EachFormShowsItsOptionsDefaults(Type formType)
    {
        using var form = (Form)Activator.CreateInstance(formType);

        Assert.Equal("1.1", Find<TextBox>(form, "scaleFactorTextBox").Text);
        Assert.Equal("5", Find<TextBox>(form, "minNeighborsTextBox").Text);
        // The items must be the enum values themselves, not their names as strings, for these
        // equality checks to pass.
        Assert.Equal(ObjectDetectorSearchMode.Average, Find<ComboBox>(form, "searchModeComboBox").SelectedItem);
        Assert.Equal(ObjectDetectorScalingMode.GreaterToSmaller, Find<ComboBox>(form, "scalingModeComboBox").SelectedItem);
        Assert.True(Find<CheckBox>(form, "enabledCheckBox").Checked);
    }

    [Theory]
    [InlineData(MessageBoxButtons.OK, 1)]
    [InlineData(MessageBoxButtons.YesNo, 2)]
    public void MessageDialogShowsItsButtonsAndIcon(MessageBoxButtons buttons, int count)
    {
        using var dialog = new MessageDialog("message", "caption", buttons);

        Assert.Equal(count, dialog.Controls.OfType<Button>().Count());
        Assert.NotNull(dialog.Controls.OfType<PictureBox>().Single().Image);
    }
}
