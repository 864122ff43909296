/*
 * Lets the user open a picture and converts it with BmpOutputs into the colour format picked in
 * styleBox. It shows the converted bitmap with its bit figures, and on Generate passes that
 * conversion's bit width and pixel values to CoeGenerator along with the picked radix and name.
 * The outputs field is shared state between the two steps: UpdatePreview rebuilds it on each load
 * or format change, and GenerateButton_Click reads it. This is why Generate stays disabled until
 * LoadPicture has run.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WavePic2MifCoe
{
    /// <summary>
    /// 主窗口：打开图片，选择颜色格式预览，再按所选进制生成 .coe 文件
    /// </summary>
    class MainForm : Form
    {
        private Button openButton = new Button { Text = "Open picture...", AutoSize = true };
        internal ComboBox styleBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        internal ComboBox radixBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 60 };
        internal TextBox nameBox = new TextBox { Width = 160 };
        internal Button generateButton = new Button { Text = "Generate", AutoSize = true, Enabled = false };
        internal Label infoLabel = new Label { AutoSize = true };
        internal Label statusLabel = new Label { AutoSize = true };
        private PictureBox previewBox = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };

        private Bitmap picture;
        private BmpOutputs outputs;

        public MainForm()
        {
            Text = "WavePic2MifCoe";
            ClientSize = new Size(720, 480);

            styleBox.Items.AddRange(new object[] { "RGB565", "RGB888", "RGB332", "黑白(单色)", "Gray8" });
            styleBox.SelectedIndex = 0;
            // Fills the list with boxed DATA_RADIX members, so SelectedItem casts straight back to
            // the enum in GenerateButton_Click; the initial pick is whatever a new CoeGenerator
            // holds by default.
            radixBox.Items.AddRange(Enum.GetValues(typeof(DATA_RADIX)).Cast<object>().ToArray());
            radixBox.SelectedItem = new CoeGenerator().DATA_RADIX;

            openButton.Click += OpenButton_Click;
            styleBox.SelectedIndexChanged += (s, e) => UpdatePreview();
            generateButton.Click += GenerateButton_Click;

            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            bar.Controls.AddRange(new Control[] { openButton, styleBox, infoLabel, radixBox, new Label { Text = "Name:", AutoSize = true }, nameBox, generateButton, statusLabel });
            Controls.Add(previewBox);
            // Adding the Fill preview before the top-docked bar lets the bar claim its strip first
            // and the preview fill the rest.
            Controls.Add(bar);
        }

        private void OpenButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Pictures|*.bmp;*.jpg;*.jpeg;*.png;*.gif" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    LoadPicture(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// 读入图片并刷新预览，之后才能生成
        /// </summary>
        internal void LoadPicture(string path)
        {
            picture = new Bitmap(path);
            UpdatePreview();
            generateButton.Enabled = true;
        }

        private void UpdatePreview()
        {
            // Guards the style-box handler, which can fire before any picture has been loaded.
            if (picture == null) { return; }
            outputs = new BmpOutputs(picture, (string)styleBox.SelectedItem);
            previewBox.Image = outputs.BitMap;
            infoLabel.Text = "BitWidth: " + outputs.BitWidth + "  BitSpace: " + outputs.BitSpace;
            statusLabel.Text = "";
        }

        private void GenerateButton_Click(object sender, EventArgs e)
        {
            // Uses the conversion from the latest preview, so the file matches what is shown.
            CoeGenerator generator = new CoeGenerator(outputs.BitWidth, outputs.PixelColor);
            generator.DATA_RADIX = (DATA_RADIX)radixBox.SelectedItem;
            generator.Generate(nameBox.Text);
            statusLabel.Text = ".coe file written";
        }
    }
}
