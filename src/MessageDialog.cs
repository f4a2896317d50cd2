/*
 * Builds a fixed-size, always-on-top dialog that shows a message beside an icon loaded from the
 * localized resources, with an OK button or a Yes/No pair. The shorter constructors chain to the
 * full one and fill in the OK button set and a default icon name. Each button carries a
 * DialogResult and is set as AcceptButton or CancelButton, so Enter, Esc or a click closes a modal
 * dialog with that result.
 */
using System.Drawing;
using System.Windows.Forms;

internal sealed partial class MessageDialog : Form
{
    public MessageDialog(string message, string caption) :
        this(message, caption, MessageBoxButtons.OK)
    { }

    public MessageDialog(string message, string caption, MessageBoxButtons buttons) :
        this(message, caption, StringTable.GetString(-1255821347), buttons)
    { }

    public MessageDialog(string message, string caption, string iconName, MessageBoxButtons buttons)
    {
        var messageLabel = new Label();
        var iconBox = new PictureBox();
        SuspendLayout();

        iconBox.Image = (Image)LoadIcon(iconName);
        iconBox.Location = new System.Drawing.Point(8, 8);
        iconBox.Size = new System.Drawing.Size(48, 48);
        iconBox.TabStop = false;

        messageLabel.Location = new System.Drawing.Point(64, 24);
        messageLabel.Size = new System.Drawing.Size(310, 114);
        messageLabel.Text = message;

        // Any other MessageBoxButtons value adds no button.
        switch (buttons)
        {
            case MessageBoxButtons.OK: AddOkButton(); break;
            case MessageBoxButtons.YesNo: AddYesNoButtons(); break;
        }

        AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        ClientSize = new System.Drawing.Size(388, 197);
        Controls.AddRange(new Control[] { messageLabel, iconBox });
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Text = caption;
        StartPosition = FormStartPosition.CenterScreen;
        TopMost = true;

        ResumeLayout(false);
    }

    object LoadIcon(string iconName)
    {
        return LocalizedResources.ResourceManager.GetObject(iconName, LocalizedResources.Culture);
    }

    void AddOkButton()
    {
        AcceptButton = AddButton("OK", DialogResult.OK, 300);
    }

    void AddYesNoButtons()
    {
        // Yes starts at 219, so its right edge at 219 + 75 = 294 leaves a 6-pixel gap before No at
        // 300.
        AcceptButton = AddButton("Yes", DialogResult.Yes, 219);
        CancelButton = AddButton("No", DialogResult.No, 300);
    }

    // A button on the bottom row of the dialog, at the given left edge.
    Button AddButton(string text, DialogResult result, int left)
    {
        var button = new Button();
        button.Text = text;
        button.DialogResult = result;
        // The top at 162 plus the height of 23 ends at 185, inside the 197-pixel client height.
        button.Location = new System.Drawing.Point(left, 162);
        button.Size = new System.Drawing.Size(75, 23);
        Controls.Add(button);

        return button;
    }
}
