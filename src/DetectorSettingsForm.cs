/*
 * Runs the same open-and-detect workflow as the main detector window, but with the settings on
 * screen. A toolbar docked at the top holds the two buttons and labelled inputs for the detector
 * settings, and a panel below shows the image. Each input is data-bound to this form in the
 * constructor. DetectFaces reads the public properties when it builds the detector options.
 */
using System;
using System.ComponentModel;
using Accord.Vision.Detection;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class DetectorSettingsForm : Form
{
    Bitmap image;
    readonly FaceDetector detector = new FaceDetector();

    private Panel toolbarPanel;
    private CheckBox enabledCheckBox;
    private ComboBox scalingModeComboBox;
    private Label scalingModeLabel;
    private TextBox minNeighborsTextBox;
    private Label minNeighborsLabel;
    private TextBox scaleFactorTextBox;
    private Label scaleFactorLabel;
    private Button detectButton;
    private ComboBox searchModeComboBox;
    private Label searchModeLabel;
    private Button openButton;
    private Panel imagePanel;
    private PictureBox pictureBox;
    private IContainer components = null;

    public float ScaleFactor { get; set; } = 1.1F;

    public int MinNeighbors { get; set; } = 5;

    public ObjectDetectorScalingMode ScalingMode { get; set; }
        = ObjectDetectorScalingMode.GreaterToSmaller;

    public ObjectDetectorSearchMode SearchMode { get; set; }
        = ObjectDetectorSearchMode.Average;

    /// <summary>
    /// Declared with new to hide Form.Enabled; the value only reaches DetectorOptions.Create and
    /// never changes whether the window accepts input.
    /// </summary>
    public new bool Enabled { get; set; } = true;

    public DetectorSettingsForm()
    {
        // Must run first, because the bindings below use the control fields it assigns.
        InitializeComponent();
        searchModeComboBox.BindEnum(ObjectDetectorSearchMode.NoOverlap);
        scalingModeComboBox.BindEnum(ObjectDetectorScalingMode.SmallerToGreater);

        scaleFactorTextBox.DataBindings.Add(StringTable.GetString(-1255823136), this, StringTable.GetString(-1255823203));
        minNeighborsTextBox.DataBindings.Add(StringTable.GetString(-1255823136), this, StringTable.GetString(-1255823217));
        scalingModeComboBox.DataBindings.Add(StringTable.GetString(-1255823171), this, StringTable.GetString(-1255823186));
        searchModeComboBox.DataBindings.Add(StringTable.GetString(-1255823171), this, StringTable.GetString(-1255823266));
        enabledCheckBox.DataBindings.Add(StringTable.GetString(-1255823295), this, StringTable.GetString(-1255823233));
    }

    private void OnOpenClick(object sender, EventArgs e)
    {
        new FilePicker().PickFile(LoadImage);
    }

    private void OnDetectClick(object sender, EventArgs e)
    {
        // image is null before the first successful Open, and the handler passes it to
        // BitmapHolder rather than calling DetectFaces directly.
        new BitmapHolder(image).InvokeIfLoaded(DetectFaces);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null)) components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// imagePanel is added before toolbarPanel, so the Top-docked toolbar is laid out first and the
    /// Fill-docked panel takes the remaining 292 - 58 = 234 pixels. With AutoSize, pictureBox takes
    /// the size of the loaded image.
    /// </summary>
    void InitializeComponent()
    {
        toolbarPanel = new Panel();
        enabledCheckBox = new CheckBox();
        scalingModeComboBox = new ComboBox();
        scalingModeLabel = new Label();
        minNeighborsTextBox = new TextBox();
        minNeighborsLabel = new Label();
        scaleFactorTextBox = new TextBox();
        scaleFactorLabel = new Label();
        detectButton = new Button();
        searchModeComboBox = new ComboBox();
        searchModeLabel = new Label();
        openButton = new Button();
        imagePanel = new Panel();
        pictureBox = new PictureBox();
        toolbarPanel.SuspendLayout();
        imagePanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(pictureBox)).BeginInit();
        SuspendLayout();
        toolbarPanel.Controls.Add(enabledCheckBox);
        toolbarPanel.Controls.Add(scalingModeComboBox);
        toolbarPanel.Controls.Add(scalingModeLabel);
        toolbarPanel.Controls.Add(minNeighborsTextBox);
        toolbarPanel.Controls.Add(minNeighborsLabel);
        toolbarPanel.Controls.Add(scaleFactorTextBox);
        toolbarPanel.Controls.Add(scaleFactorLabel);
        toolbarPanel.Controls.Add(detectButton);
        toolbarPanel.Controls.Add(searchModeComboBox);
        toolbarPanel.Controls.Add(searchModeLabel);
        toolbarPanel.Controls.Add(openButton);
        toolbarPanel.Dock = DockStyle.Top;
        toolbarPanel.Location = new Point(0, 0);
        toolbarPanel.Margin = new Padding(2, 3, 2, 3);
        toolbarPanel.Name = StringTable.GetString(-1255823252);
        toolbarPanel.Size = new Size(533, 58);
        toolbarPanel.TabIndex = 4;

        enabledCheckBox.AutoSize = true;
        enabledCheckBox.Location = new Point(469, 35);
        enabledCheckBox.Margin = new Padding(2, 2, 2, 2);
        enabledCheckBox.Name = StringTable.GetString(-1255823333);
        enabledCheckBox.Size = new Size(60, 17);
        enabledCheckBox.TabIndex = 10;
        enabledCheckBox.Text = StringTable.GetString(-1255823233);
        enabledCheckBox.UseVisualStyleBackColor = true;

        scalingModeComboBox.FormattingEnabled = true;
        scalingModeComboBox.Location = new Point(175, 32);
        scalingModeComboBox.Margin = new Padding(2, 3, 2, 3);
        scalingModeComboBox.Name = StringTable.GetString(-1255823350);
        scalingModeComboBox.Size = new Size(172, 21);
        scalingModeComboBox.TabIndex = 9;

        scalingModeLabel.AutoSize = true;
        scalingModeLabel.Location = new Point(106, 35);
        scalingModeLabel.Margin = new Padding(2, 0, 2, 0);
        scalingModeLabel.Name = StringTable.GetString(-1255823302);
        scalingModeLabel.Size = new Size(67, 13);
        scalingModeLabel.TabIndex = 8;
        scalingModeLabel.Text = StringTable.GetString(-1255823315);

        minNeighborsTextBox.Location = new Point(423, 32);
        minNeighborsTextBox.Margin = new Padding(2, 3, 2, 3);
        minNeighborsTextBox.Multiline = true;
        minNeighborsTextBox.Name = StringTable.GetString(-1255823393);
        minNeighborsTextBox.Size = new Size(39, 20);
        minNeighborsTextBox.TabIndex = 7;
        minNeighborsTextBox.Text = StringTable.GetString(-1255823411);

        minNeighborsLabel.AutoSize = true;
        minNeighborsLabel.Location = new Point(370, 35);
        minNeighborsLabel.Margin = new Padding(2, 0, 2, 0);
        minNeighborsLabel.Name = StringTable.GetString(-1255823419);
        minNeighborsLabel.Size = new Size(50, 13);
        minNeighborsLabel.TabIndex = 6;
        minNeighborsLabel.Text = StringTable.GetString(-1255823372);

        scaleFactorTextBox.Location = new Point(423, 8);
        scaleFactorTextBox.Margin = new Padding(2, 3, 2, 3);
        scaleFactorTextBox.Multiline = true;
        scaleFactorTextBox.Name = StringTable.GetString(-1255823388);
        scaleFactorTextBox.Size = new Size(39, 20);
        scaleFactorTextBox.TabIndex = 5;
        scaleFactorTextBox.Text = StringTable.GetString(-1255823477);

        scaleFactorLabel.AutoSize = true;
        scaleFactorLabel.Location = new Point(350, 10);
        scaleFactorLabel.Margin = new Padding(2, 0, 2, 0);
        scaleFactorLabel.Name = StringTable.GetString(-1255823483);
        scaleFactorLabel.Size = new Size(70, 13);
        scaleFactorLabel.TabIndex = 4;
        scaleFactorLabel.Text = StringTable.GetString(-1255823448);

        detectButton.Location = new Point(469, 6);
        detectButton.Margin = new Padding(2, 3, 2, 3);
        detectButton.Name = StringTable.GetString(-1255823524);
        detectButton.Size = new Size(57, 22);
        detectButton.TabIndex = 3;
        detectButton.Text = StringTable.GetString(-1255823540);
        detectButton.UseVisualStyleBackColor = true;
        detectButton.Click += OnDetectClick;

        searchModeComboBox.FormattingEnabled = true;
        searchModeComboBox.Location = new Point(175, 8);
        searchModeComboBox.Margin = new Padding(2, 3, 2, 3);
        searchModeComboBox.Name = StringTable.GetString(-1255823493);
        searchModeComboBox.Size = new Size(172, 21);
        searchModeComboBox.TabIndex = 2;

        searchModeLabel.AutoSize = true;
        searchModeLabel.Location = new Point(130, 10);
        searchModeLabel.Margin = new Padding(2, 0, 2, 0);
        searchModeLabel.Name = StringTable.GetString(-1255823498);
        searchModeLabel.Size = new Size(42, 13);
        searchModeLabel.TabIndex = 1;
        searchModeLabel.Text = StringTable.GetString(-1255823516);

        openButton.Location = new Point(10, 10);
        openButton.Margin = new Padding(2, 3, 2, 3);
        openButton.Name = StringTable.GetString(-1255823598);
        openButton.Size = new Size(87, 35);
        openButton.TabIndex = 0;
        openButton.Text = StringTable.GetString(-1255823609);
        openButton.UseVisualStyleBackColor = true;
        openButton.Click += OnOpenClick;

        imagePanel.AutoSize = true;
        imagePanel.Controls.Add(pictureBox);
        imagePanel.Dock = DockStyle.Fill;
        imagePanel.Location = new Point(0, 58);
        imagePanel.Margin = new Padding(2, 2, 2, 2);
        imagePanel.Name = StringTable.GetString(-1255823562);
        imagePanel.Size = new Size(533, 234);
        imagePanel.TabIndex = 5;

        pictureBox.Location = new Point(2, 2);
        pictureBox.Margin = new Padding(2, 2, 2, 2);
        pictureBox.Name = StringTable.GetString(-1255823579);
        pictureBox.Size = new Size(386, 235);
        pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
        pictureBox.TabIndex = 0;
        pictureBox.TabStop = false;

        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(533, 292);
        Controls.Add(imagePanel);
        Controls.Add(toolbarPanel);
        Margin = new Padding(2, 2, 2, 2);
        Name = StringTable.GetString(-1255823657);
        Text = StringTable.GetString(-1255823677);
        toolbarPanel.ResumeLayout(false);
        toolbarPanel.PerformLayout();
        imagePanel.ResumeLayout(false);
        imagePanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(pictureBox)).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    void LoadImage(string path)
    {
        image = new Bitmap(path);
        pictureBox.Image = image;
    }

    void DetectFaces(Bitmap bitmap)
    {
        // ApplyGrayscale replaces the pipeline's bitmap with a new one, so the in-place
        // equalization does not alter the bitmap passed in.
        var grayscale = new ImagePipeline(bitmap).ApplyGrayscale().ApplyHistogramEqualization().GetBitmap();
        var options = DetectorOptions.Create(ScaleFactor, MinNeighbors, ScalingMode, SearchMode, Enabled);
        detector.DetectFaces(grayscale, options).InvokeIfAny(pictureBox.Refresh).ForEach(DrawResult);
    }

    void DrawResult(DetectionResult result)
    {
        PictureBoxExtensions.DrawBoundingBox(pictureBox, result.GetBounds(), Color.Red, 2f);
    }
}
