/*
 * Lets the user open an image file and run face detection on it, outlining each detected region in
 * red. Opening a file stores the bitmap in a field and shows it. Detecting passes that bitmap
 * through a grayscale and histogram-equalization pipeline, builds options from the five settings
 * properties and draws every result on the picture box. The constructor binds the settings
 * controls to this form after InitializeComponent has created them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Accord.Vision.Detection;
using System.Windows.Forms;

public sealed partial class DetectorMainForm : Form
{
    /// <summary>
    /// Null until LoadImage runs; the detect handler reads it through BitmapHolder.
    /// </summary>
    Bitmap image;
    readonly FaceDetector detector = new FaceDetector();

    private PictureBox pictureBox;
    private Button openButton;
    private Button detectButton;
    private TextBox minNeighborsTextBox;
    private ComboBox searchModeComboBox;
    private ComboBox scalingModeComboBox;
    private CheckBox enabledCheckBox;
    private TextBox scaleFactorTextBox;
    private IContainer components = null;

    public float ScaleFactor { get; set; } = 1.1F;

    public int MinNeighbors { get; set; } = 5;

    public ObjectDetectorScalingMode ScalingMode { get; set; } = ObjectDetectorScalingMode.GreaterToSmaller;

    public ObjectDetectorSearchMode SearchMode { get; set; } = ObjectDetectorSearchMode.Average;

    /// <summary>
    /// Declared with new to hide Form.Enabled, so this flag only feeds DetectorOptions.Create and
    /// never changes the form's own enabled state.
    /// </summary>
    public new bool Enabled { get; set; } = true;

    public DetectorMainForm()
    {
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
        new BitmapHolder(image).InvokeIfLoaded(DetectFaces);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null)) components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Only the picture box and the two buttons are shown; every settings control is created with
    /// Visible set to false.
    /// </summary>
    void InitializeComponent()
    {
        pictureBox = new PictureBox();
        openButton = new Button();
        detectButton = new Button();
        minNeighborsTextBox = new TextBox();
        searchModeComboBox = new ComboBox();
        scalingModeComboBox = new ComboBox();
        enabledCheckBox = new CheckBox();
        scaleFactorTextBox = new TextBox();
        ((System.ComponentModel.ISupportInitialize)(pictureBox)).BeginInit();
        SuspendLayout();
        pictureBox.Location = new Point(4, 72);
        pictureBox.Name = StringTable.GetString(-1255823579);
        pictureBox.Size = new Size(793, 572);
        pictureBox.TabIndex = 0;
        pictureBox.TabStop = false;
        openButton.Location = new Point(54, 43);
        openButton.Name = StringTable.GetString(-1255823626);
        openButton.Size = new Size(75, 23);
        openButton.TabIndex = 1;
        openButton.Text = StringTable.GetString(-1255823644);
        openButton.UseVisualStyleBackColor = true;
        openButton.Click += OnOpenClick;
        detectButton.Location = new Point(645, 43);
        detectButton.Name = StringTable.GetString(-1255823721);
        detectButton.Size = new Size(75, 23);
        detectButton.TabIndex = 2;
        detectButton.Text = StringTable.GetString(-1255823540);
        detectButton.UseVisualStyleBackColor = true;
        detectButton.Click += OnDetectClick;
        minNeighborsTextBox.Location = new Point(376, 13);
        minNeighborsTextBox.Name = StringTable.GetString(-1255823393);
        minNeighborsTextBox.Size = new Size(100, 20);
        minNeighborsTextBox.TabIndex = 5;
        minNeighborsTextBox.Visible = false;
        searchModeComboBox.FormattingEnabled = true;
        searchModeComboBox.Location = new Point(520, 18);
        searchModeComboBox.Name = StringTable.GetString(-1255823493);
        searchModeComboBox.Size = new Size(121, 21);
        searchModeComboBox.TabIndex = 7;
        searchModeComboBox.Visible = false;
        scalingModeComboBox.FormattingEnabled = true;
        scalingModeComboBox.Location = new Point(224, 28);
        scalingModeComboBox.Name = StringTable.GetString(-1255823350);
        scalingModeComboBox.Size = new Size(121, 21);
        scalingModeComboBox.TabIndex = 8;
        scalingModeComboBox.Visible = false;
        enabledCheckBox.AutoSize = true;
        enabledCheckBox.Location = new Point(169, 13);
        enabledCheckBox.Name = StringTable.GetString(-1255823333);
        enabledCheckBox.Size = new Size(80, 17);
        enabledCheckBox.TabIndex = 9;
        enabledCheckBox.Text = StringTable.GetString(-1255823739);
        enabledCheckBox.UseVisualStyleBackColor = true;
        enabledCheckBox.Visible = false;
        scaleFactorTextBox.Location = new Point(426, 43);
        scaleFactorTextBox.Margin = new Padding(2, 3, 2, 3);
        scaleFactorTextBox.Multiline = true;
        scaleFactorTextBox.Name = StringTable.GetString(-1255823388);
        scaleFactorTextBox.Size = new Size(39, 20);
        scaleFactorTextBox.TabIndex = 10;
        scaleFactorTextBox.Text = StringTable.GetString(-1255823477);
        scaleFactorTextBox.Visible = false;
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(800, 647);
        Controls.Add(scaleFactorTextBox);
        Controls.Add(enabledCheckBox);
        Controls.Add(scalingModeComboBox);
        Controls.Add(searchModeComboBox);
        Controls.Add(minNeighborsTextBox);
        Controls.Add(detectButton);
        Controls.Add(openButton);
        Controls.Add(pictureBox);
        Name = StringTable.GetString(-1255823691);
        Text = StringTable.GetString(-1255823691);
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
        var grayscale = new ImagePipeline(bitmap).ApplyGrayscale().ApplyHistogramEqualization().GetBitmap();
        var options = DetectorOptions.Create(ScaleFactor, MinNeighbors, ScalingMode, SearchMode, Enabled);
        // Refresh repaints the picture box only when there is at least one result, and it runs
        // before any box is drawn.
        detector.DetectFaces(grayscale, options).InvokeIfAny(pictureBox.Refresh).ForEach(DrawResult);
    }

    void DrawResult(DetectionResult result)
    {
        PictureBoxExtensions.DrawBoundingBox(pictureBox, result.GetBounds(), Color.Red, 2f);
    }
}
