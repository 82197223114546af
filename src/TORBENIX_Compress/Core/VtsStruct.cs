/*
 * One DVD title set as VtsInfo reads it: its number, cell count and size in MB.
 */
namespace Core
{
    public class VtsStruct
    {
        public int TitleNumber;
        public int CellCount;
        public double Length;
    }
}
