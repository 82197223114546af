using System.Collections.Generic;
using System.IO;

namespace Core
{
    public class VtsInfo
    {
        private string path;
        /// <summary>
        /// Title sets read from path, in the order they were stored.
        /// </summary>
        private List<VtsStruct> titleSets;

        /// <summary>
        /// Reads the title sets of a VIDEO_TS folder: one a VTS_nn_0.IFO file.
        /// </summary>
        public VtsInfo(string path)
        {
            this.path = path;
            titleSets = new List<VtsStruct>();
            string[] ifoFiles = Directory.GetFiles(path, "VTS_??_0.IFO");
            System.Array.Sort(ifoFiles);
            foreach (string ifo in ifoFiles)
            {
                VtsStruct vts = new VtsStruct();
                vts.TitleNumber = int.Parse(Path.GetFileName(ifo).Substring(4, 2));
                vts.CellCount = ReadCellCount(ifo);
                for (int i = 1; i <= 9; i++)
                {
                    string vob = Path.Combine(path, string.Format("VTS_{0:00}_{1}.VOB", vts.TitleNumber, i));
                    if (File.Exists(vob))
                        vts.Length += new FileInfo(vob).Length / (1024.0 * 1024.0);
                }
                titleSets.Add(vts);
            }
        }

        public List<VtsStruct> TitleSets { get { return titleSets; } }

        /// <summary>
        /// The size of all title sets in MB.
        /// </summary>
        public double TotalLength
        {
            get
            {
                double total = 0;
                foreach (VtsStruct vts in titleSets)
                    total += vts.Length;
                return total;
            }
        }

        /// <summary>
        /// The IFO gives at byte 0xE0 the sector of its cell address table (VTS_C_ADT), whose
        /// header holds at byte 4 the offset of its last byte; after the 8-byte header each cell
        /// takes 12 bytes.
        /// </summary>
        private static int ReadCellCount(string ifo)
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(ifo)))
            {
                reader.BaseStream.Position = 0xE0;
                long sector = ReadBigEndian(reader);
                reader.BaseStream.Position = sector * 2048 + 4;
                long lastByte = ReadBigEndian(reader);
                return (int)((lastByte + 1 - 8) / 12);
            }
        }

        private static long ReadBigEndian(BinaryReader reader)
        {
            byte[] bytes = reader.ReadBytes(4);
            return ((long)bytes[0] << 24) | ((long)bytes[1] << 16) | ((long)bytes[2] << 8) | bytes[3];
        }
    }
}
