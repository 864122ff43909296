/*
 * Writes .coe files with CoeGenerator and reads them back to check the header lines, the radix
 * line just before the vector line, and each value as written in the chosen radix.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WavePic2MifCoe.Tests
{
    public class CoeGeneratorTests
    {
        [Theory]
        [InlineData(16, "a,", "5,", "ff;")]
        [InlineData(2, "1010,", "101,", "11111111;")]
        [InlineData(10, "10,", "5,", "255;")]
        public void WritesTheHeaderAndEachValueInTheRadix(int radix, params string[] entries)
        {
            string name = Path.Combine(Path.GetTempPath(), "coe_" + radix);
            new CoeGenerator(8, new[] { 10, 5, 255 }) { DATA_RADIX = (DATA_RADIX)radix }.Generate(name);

            string[] lines = File.ReadAllLines(name + ".coe");
            Assert.Contains("; Width: 8 , Deepth: 3", lines);
            int vector = System.Array.IndexOf(lines, "memory_initialization_vector   = ");
            Assert.Equal("memory_initialization_radix   =  " + radix + ";", lines[vector - 1]);
            // Entries follow the vector line one per line, with commas after each and a semicolon
            // on the last: 10 is a in hex and 1010 in binary.
            Assert.Equal(entries, lines.Skip(vector + 1));
        }

        [Fact]
        public void AnEmptyNameWritesBmp2mifBesideTheProgram()
        {
            string path = Path.Combine(Application.StartupPath, "bmp2mif.coe");
            File.Delete(path);
            // An empty name falls back to bmp2mif.coe in the application's start folder.
            new CoeGenerator(1, new[] { 1 }).Generate("");
            Assert.Equal("1;", File.ReadAllLines(path).Last());
            File.Delete(path);
        }
    }
}
