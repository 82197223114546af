using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Core;
using TORBENIX.Editor;
using TORBENIX.TS;
using TORBENIX_Compress.Components;
using Xunit;

namespace TORBENIX.Tests
{
  public class SdCompressionTests : IDisposable
  {
    private readonly string root = Path.Combine(Path.GetTempPath(), "TORBENIX.Tests.SD." + Guid.NewGuid().ToString("N"));

    private string VideoTs()
    {
      string folder = Path.Combine(root, "VIDEO_TS");
      Directory.CreateDirectory(folder);
      File.WriteAllBytes(Path.Combine(folder, "VIDEO_TS.IFO"), new byte[2048]);
      WriteIfo(Path.Combine(folder, "VTS_02_0.IFO"), 1);
      WriteIfo(Path.Combine(folder, "VTS_01_0.IFO"), 3);
      File.WriteAllBytes(Path.Combine(folder, "VTS_01_1.VOB"), new byte[1024 * 1024]);
      File.WriteAllBytes(Path.Combine(folder, "VTS_01_2.VOB"), new byte[512 * 1024]);
      File.WriteAllBytes(Path.Combine(folder, "VTS_02_1.VOB"), new byte[2 * 1024 * 1024]);
      return folder;
    }

    /// <summary>
    /// An IFO whose cell address table, in sector 1, holds the given number of 12-byte cells.
    /// </summary>
    private static void WriteIfo(string file, int cells)
    {
      byte[] ifo = new byte[4096];
      ifo[0xE3] = 1;
      int lastByte = 8 + cells * 12 - 1;
      ifo[2048 + 6] = (byte)(lastByte >> 8);
      ifo[2048 + 7] = (byte)lastByte;
      File.WriteAllBytes(file, ifo);
    }

    public void Dispose()
    {
      Directory.Delete(root, true);
    }

    [Fact]
    public void AWholeDiscRunCopiesTheDiscIntoTheOutputFolder()
    {
      string input = VideoTs(), output = Path.Combine(root, "out");
      CompressionWorker worker = new CompressionWorker(new ConversionRequest(input, output, ConversionRequest.ConversionMode.wholeDisc, new VtsInfo(input), 2, 0));
      worker.Run();
      Assert.True(worker.Success);
      Assert.True(worker.Stopped);
      Assert.Equal(100, NativeMethods.GetProgress());
      Assert.Equal(Directory.GetFiles(input).Select(Path.GetFileName).OrderBy(n => n), Directory.GetFiles(output).Select(Path.GetFileName).OrderBy(n => n));
      Assert.Equal(2 * 1024 * 1024, new FileInfo(Path.Combine(output, "VTS_02_1.VOB")).Length);
    }

    [Fact]
    public void TitleSetsAreReadFromTheirIfoAndVobFiles()
    {
      VtsInfo info = new VtsInfo(VideoTs());
      Assert.Equal(new[] { 1, 2 }, info.TitleSets.Select(t => t.TitleNumber));
      Assert.Equal(new[] { 3, 1 }, info.TitleSets.Select(t => t.CellCount));
      Assert.Equal(new[] { 1.5, 2.0 }, info.TitleSets.Select(t => t.Length));
      Assert.Equal(3.5, info.TotalLength);
    }

    [Fact]
    public void RequestsThatCannotRunAreRefused()
    {
      string input = VideoTs();
      Directory.CreateDirectory(Path.Combine(root, "empty"));
      Assert.Throws<CompressionException>(() => new ConversionRequest(root, "/tmp", ConversionRequest.ConversionMode.wholeDisc, new VtsInfo(Path.Combine(root, "empty")), 4480, 0));
      Assert.Throws<CompressionException>(() => new ConversionRequest(input, "", ConversionRequest.ConversionMode.titleSet, new VtsInfo(input), 1, 1));
      Assert.Throws<CompressionException>(() => new ConversionRequest(input, "/tmp", ConversionRequest.ConversionMode.wholeDisc, null, 4480, 0));
    }

    [Fact]
    public void CancelStopsTheCopy()
    {
      string input = VideoTs(), output = Path.Combine(root, "out");
      using (FileStream big = File.Create(Path.Combine(input, "VTS_03_1.VOB")))
        big.SetLength(400L * 1024 * 1024);
      CompressionWorker worker = new CompressionWorker(new ConversionRequest(input, output, ConversionRequest.ConversionMode.titleSet, new VtsInfo(input), 1, 1));
      worker.Start();
      DateTime until = DateTime.Now.AddSeconds(20);
      while (NativeMethods.GetProgress() == 0 && !worker.Stopped && DateTime.Now < until)
        Thread.Sleep(1);
      worker.Cancel();
      while (!worker.Stopped && DateTime.Now < until)
        Thread.Sleep(10);
      Assert.True(worker.Stopped);
      Assert.True(worker.Canceled);
      Assert.False(worker.Success);
      Assert.True(NativeMethods.GetProgress() < 100);
    }
  }

  public class HdConversionTests : IDisposable
  {
    private readonly string root = Path.Combine(Path.GetTempPath(), "TORBENIX.Tests.HD." + Guid.NewGuid().ToString("N"));

    public HdConversionTests()
    {
      Directory.CreateDirectory(root);
    }

    public void Dispose()
    {
      Directory.Delete(root, true);
    }

    private string Recording(int packets)
    {
      byte[] data = new byte[packets * TSreader.PacketSize];
      for (int i = 0; i < data.Length; i++)
        data[i] = i % TSreader.PacketSize == 0 ? TSreader.SyncByte : (byte)(i / TSreader.PacketSize);
      string file = Path.Combine(root, "show.ts");
      File.WriteAllBytes(file, data);
      return file;
    }

    [Fact]
    public void ARunWritesTheRecordingsPacketsAsTheSequence()
    {
      string input = Recording(1000), output = Path.Combine(root, "out");
      HdConversion conversion = new HdConversion(input, output);
      conversion.Run();
      Assert.True(conversion.Success);
      Assert.True(conversion.Stopped);
      Assert.Equal(100, conversion.Percent);
      Assert.Equal(Path.Combine(output, "show_01.ts"), conversion.OutputFile);
      Assert.Equal(File.ReadAllBytes(input), File.ReadAllBytes(conversion.OutputFile));
      Assert.Equal(100, conversion.Ratio);
    }

    [Fact]
    public void AFileThatIsNotATransportStreamIsRefused()
    {
      string text = Path.Combine(root, "notes.ts");
      File.WriteAllText(text, new string('x', 400));
      Assert.Throws<AnalyzerException>(() => new HdConversion(text, root));
      Assert.Throws<AnalyzerException>(() => new HdConversion(Path.Combine(root, "missing.ts"), root));

      ViewHD view = new ViewHD();
      view.SetInput(text);
      view.ButRun_Click(null, EventArgs.Empty);
      Form help = Application.OpenForms.Cast<Form>().Single(f => f.Text.StartsWith("The file is not an HD recording - file://"));
      Assert.True(File.Exists(new Uri(help.Text.Substring(help.Text.IndexOf("file://"))).LocalPath));
      help.Close();
    }

    [Fact]
    public void ACanceledRunWritesNothingAndIsNotASuccess()
    {
      HdConversion conversion = new HdConversion(Recording(10), Path.Combine(root, "out"));
      conversion.Cancel();
      conversion.Run();
      Assert.True(conversion.Stopped);
      Assert.True(conversion.Canceled);
      Assert.False(conversion.Success);
      Assert.Equal(0, new FileInfo(conversion.OutputFile).Length);
    }
  }
}
