/*
 * Bounds within which Licensing.CheckKey holds each key group's character sum modulo 256.
 */
namespace Activation
{
    public class KeyConstants
    {
        public const int LowerBound = 115;
        public const int UpperBound = 125;
        private const int GroupCount = 2;
        public static byte[] KeyTable;
    }
}
