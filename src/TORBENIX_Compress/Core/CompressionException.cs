/*
 * Exception whose message ViewSD shows as is in its status label.
 */
using System;

namespace Core
{
    internal class CompressionException : Exception
    {
        public CompressionException(string message) : base(message)
        {
        }
    }
}
