/*
 * Drives MainForm end to end: it saves a two-pixel PNG, loads it, picks Gray8 and binary, sets the
 * output name and clicks Generate. It then checks the written entries and the status text.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Xunit;

namespace WavePic2MifCoe.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void APictureOpenedInTheWindowGivesItsCoeFile()
        {
            string picture = Path.Combine(Path.GetTempPath(), "mainform.png");
            string name = Path.Combine(Path.GetTempPath(), "mainform");
            using (Bitmap bmp = new Bitmap(2, 1))
            {
                bmp.SetPixel(0, 0, Color.White);
                bmp.SetPixel(1, 0, Color.FromArgb(100, 150, 200));
                bmp.Save(picture, ImageFormat.Png);
            }

            using (MainForm form = new MainForm())
            {
                form.Show();
                // Generate stays off until a picture is loaded.
                Assert.False(form.generateButton.Enabled);
                form.LoadPicture(picture);
                form.styleBox.SelectedItem = "Gray8";
                // Two 8-bit gray pixels give BitSpace 16.
                Assert.Equal("BitWidth: 8  BitSpace: 16", form.infoLabel.Text);
                form.radixBox.SelectedItem = DATA_RADIX.BIN;
                form.nameBox.Text = name;
                form.generateButton.PerformClick();

                // Skipping the eight header lines leaves white as 255 and 100,150,200 as gray 140,
                // both written in binary.
                Assert.Equal(new[] { "11111111,", "10001100;" }, File.ReadAllLines(name + ".coe").Skip(8));
                Assert.Equal(".coe file written", form.statusLabel.Text);
            }
        }
    }
}
