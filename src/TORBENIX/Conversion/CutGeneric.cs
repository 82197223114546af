using System.IO;
using TORBENIX.Editor;
using TORBENIX.TS;

namespace TORBENIX.Conversion
{
  /// <summary>
  /// Writes the transport-stream packets of a recording into one sequence file, packet by packet.
  /// </summary>
  public class CutGeneric
  {
    private string input;
    private string output;
    private volatile bool stop;

    /// <summary>
    /// Raised with the percent of the input written, each time it changes.
    /// </summary>
    public event Analyser.ProgressHandler Progress;

    public CutGeneric(string input, string output)
    {
      this.input = input;
      this.output = output;
    }

    /// <summary>
    /// Copies whole packets until the input ends or Stop is called. True when the input was copied
    /// to its end.
    /// </summary>
    public bool Run()
    {
      byte[] packet = new byte[TSreader.PacketSize];
      int percent = -1;
      using (TSreader reader = new TSreader(input))
      using (FileStream writer = File.Create(output))
      {
        while (!stop && reader.Read(packet))
        {
          writer.Write(packet, 0, packet.Length);
          int now = (int)(reader.Position * 100 / reader.Length);
          if (now != percent && Progress != null)
            Progress(this, now);
          percent = now;
        }
      }
      return !stop;
    }

    public void Stop()
    {
      stop = true;
    }
  }
}
