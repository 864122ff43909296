/*
 * Writes an integer array to a .coe memory initialization text file: a header comment block, the
 * radix line, then one value per line, separated by commas and ended with a semicolon. Values and
 * Width can come from the constructor or be set through properties. The data radix decides whether
 * each value is written as decimal, binary or hexadecimal text.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace WavePic2MifCoe
{
    class CoeGenerator
    {

        private DATA_RADIX addr_radix_ = DATA_RADIX.UNS;
        public DATA_RADIX ADDRESS_RADIX
        {
            get
            {
                return addr_radix_;
            }
            set
            {
                addr_radix_ = value;
            }
        }

        private DATA_RADIX data_radix_ = DATA_RADIX.HEX;
        internal DATA_RADIX DATA_RADIX
        {
            get
            {
                return data_radix_;
            }
            set
            {
                data_radix_ = value;
            }
        }


        private int[] values;
        private int width = 8;  
        private string description
="; Copyright (C)示例科技有限公司\n" +
"; FPGA IC RISCV 网上课堂 http://www.coursesite.example\n" +
"; by Example 2021.03.25\n" +
"; Thank you for using \n" ;
        public CoeGenerator() { }
        public CoeGenerator(int width, int[] values)
        {
            this.width = width;
            this.values = values;
            // Only this constructor adds the width and depth note, so values assigned later
            // through Values or Width are not reflected in the header.
            this.description = this.description + "; Width: " + width + " , Deepth: " + values.Length + "\n";
        }


        public void Generate(string filename)
        {

            // An empty name falls back to bmp2mif.coe in the application's startup folder; any
            // other name gets .coe appended unless it already ends with it.
            if (filename =="") { filename = Application.StartupPath + "\\bmp2mif.coe"; }
            else if (!filename.EndsWith(".coe")) { filename += ".coe"; }
            using (StreamWriter sw = File.CreateText(filename))//生成文件
            {
                sw.WriteLine(description);
                // Writes the enum's underlying integer as the radix number.
                sw.WriteLine("memory_initialization_radix   =  {0};", Convert.ToInt32(this.DATA_RADIX));
                sw.WriteLine("memory_initialization_vector   = ");
                // Values must be set before this runs; after the parameterless constructor with no
                // Values assignment, values is null.
                for (int i = 0; i < values.Length; i++)
                {
                    String t;
                    switch (this.DATA_RADIX)
                    {
                        case DATA_RADIX.UNS:
                            t = values[i].ToString();
                            break;
                        case DATA_RADIX.BIN:
                            t = Convert.ToString(values[i], 2);
                            break;
                        case DATA_RADIX.HEX:
                            // Base 16 conversion gives lowercase digits with no leading zeros,
                            // e.g. 52006 becomes cb26.
                            t =Convert.ToString( values[i],16);
                            break;
                        default:
                            t = Convert.ToString(values[i], 16);
                            break;

                    }
                    string line;
                    // Every value except the last ends with a comma, and the last ends with a
                    // semicolon to close the vector.
                    if (i < values.Length - 1)
                        line = t + ",";
                    else
                        line = t + ";";
                    sw.WriteLine(line);
                }
            }
        }


        public int[] Values
        {
            set
            {
                values = value;
            }
            get { return values; }
        }


        public int Width
        {
            set
            {
                width = value;
            }
            get { return width; }
        }

    }

}
