/*
 * A static class that only declares private state: a 64-bit seed, three int indexes, and arrays of
 * bytes, ints and uints.
 */
namespace Activation
{
    internal static class CryptoTables
    {
        private static ulong seed;
        private static byte[] table1;
        private static int index1;
        private static int[] table2;
        private static byte[] table3;
        private static int index2;
        private static int index3;
        private static uint[] table4;
    }
}
