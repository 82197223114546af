using System;
using System.IO;

namespace TORBENIX.TS
{
  /// <summary>
  /// Reads an MPEG transport stream packet by packet.
  /// </summary>
  public class TSreader : IDisposable
  {
    public const int PacketSize = 188;
    public const byte SyncByte = 0x47;

    private FileStream stream;

    public TSreader(string filename)
    {
      stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read, 1 << 16);
    }

    public long Length
    {
      get { return stream.Length; }
    }

    public long Position
    {
      get { return stream.Position; }
    }

    /// <summary>
    /// Reads the next whole packet. False at the end of the file, where only part of a packet is
    /// left, or where the packet does not start with the sync byte.
    /// </summary>
    public bool Read(byte[] packet)
    {
      int read = 0;
      while (read < PacketSize)
      {
        int count = stream.Read(packet, read, PacketSize - read);
        if (count == 0)
          return false;
        read += count;
      }
      return packet[0] == SyncByte;
    }

    public void Dispose()
    {
      stream.Dispose();
    }

    /// <summary>
    /// True when the file starts with a whole transport-stream packet.
    /// </summary>
    public static bool IsTransportStream(string filename)
    {
      using (TSreader reader = new TSreader(filename))
      {
        return reader.Read(new byte[PacketSize]);
      }
    }
  }

  /// <summary>
  /// Checks the frames the Analyser splits a track into.
  /// </summary>
  public interface IFrameChecker
  {
  }
}
