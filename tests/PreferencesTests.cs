using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using log4net.Appender;
using log4net.Layout;
using TORBENIX.Basics;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TORBENIX.Tests
{
  public class PreferencesTests
  {
    public PreferencesTests()
    {
      Preferences.Setup();
    }

    [Fact]
    public void SettingsComeFromTheProgramsConfiguration()
    {
      Assert.Equal("/tmp/TORBENIX", Preferences.Settings.TemporaryFolder);
      Assert.Equal(@"/tmp/TORBENIX\Logfiles", Preferences.Settings.LogfilesFolder);
      Assert.Equal("/tmp/TORBENIX/Dvd", Preferences.Settings.OutputDvdFolder);
      Assert.Equal("1.00", Preferences.Settings.VersionString);
      Assert.Equal("http://localhost/HS/prog/", Preferences.Settings.Services.BaseUrl);
      Assert.Equal("http://localhost/HS/prog/support/v04/Support.php", Preferences.Settings.Services.SupportUrl);
      Assert.Equal("en", Preferences.Gui.LanguageCode);
      Assert.Equal(new Rectangle(100, 100, 790, 600), Preferences.Gui.MainWindowPosition);
      Assert.Equal(GuiPreferences.AutoAdScanMode.Never, Preferences.Gui.ScanAdvertisingMode);
    }

    [Fact]
    public void FoldersAndProjectSettingsAreStoredAndReadBack()
    {
      string dataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TORBENIX");
      Assert.True(File.Exists(Path.Combine(dataFolder, "User.config")));
      Assert.NotNull(Preferences.Licence.LicenceFolder);

      SettingsHelper.Current["RecordingFolder"] = null;
      Assert.Equal(dataFolder, new LastFolders().RecordingFolder);
      new LastFolders().RecordingFolder = "/tmp/recordings";
      Assert.Equal("/tmp/recordings", new Settings().LastFolders.RecordingFolder);
      Assert.Equal(Path.Combine(dataFolder, "Projects"), new ProjectSettings().BaseFolder);

      Assert.Equal("", SettingsMachineHelper.Get("NeverStored" + Guid.NewGuid().ToString("N")));
      ProjectSettings project = new ProjectSettings();
      project.LastProject = "/tmp/last.xml";
      Assert.Equal("/tmp/last.xml", new ProjectSettings().LastProject);
      project.LastProject = "";
      Assert.Equal("", project.LastProject);

      Preferences.SetLanguage();
      Assert.Equal("en", SettingsHelper.Current["LanguageCode"]);
    }

    [Fact]
    public void ProductInfoGivesTheAssemblysValues()
    {
      Assert.Equal("TORBENIX Compress", ProductInfo.ProductName);
      Assert.Equal("TORBENIX", ProductInfo.CompanyName);
      Assert.Equal("1.0.0.0", ProductInfo.Version);
      Assert.Equal("TORBENIX Compress Version 1.0.0.0", ProductInfo.ProductVersionString);
      Assert.Equal("1.0.0 ", ProductInfo.ProductVersionStringShort);
      Assert.Equal("b3b66693-46e5-4fe7-9d3f-6746f51e5994", ProductInfo.GUID);
      Assert.Equal("en", ProductInfo.Language);
      LanguageDef english = new LanguageDef("en", "English|eng");
      LanguageManager.Languages.Add(english);
      try
      {
        Assert.Equal("eng", ProductInfo.Language);
      }
      finally
      {
        LanguageManager.Languages.Remove(english);
      }
    }
  }

  public class LogTests
  {
    private static readonly string LogFile = Path.Combine(Path.GetTempPath(), "TORBENIX.Tests." + Guid.NewGuid().ToString("N") + ".log");

    static LogTests()
    {
      FileAppender appender = new FileAppender();
      appender.File = LogFile;
      appender.ImmediateFlush = true;
      appender.Layout = new PatternLayout("%-5level %message%newline");
      appender.ActivateOptions();
      Log.Appender = appender;
      Log.CurrentType = typeof(LogTests);
      Log.Setup();
    }

    private static string[] Lines()
    {
      using (StreamReader reader = new StreamReader(new FileStream(LogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
        return reader.ReadToEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void LinesReachTheFileWithTheirLevelAndIndent()
    {
      Log.Write(Log.Level.Warning, "careful {0}", 1);
      Log.Write(Log.Level.Trace, "entering");
      using (Log.Indenter("block"))
      {
        Log.Write(Log.Level.Info, "inside");
        Log.Write(new InvalidOperationException("boom"));
      }
      string[] lines = Lines();
      Assert.Contains("DEBUG TORBENIX log", lines);
      Assert.Contains("WARN  careful 1", lines);
      Assert.Contains("TRACE entering", lines);
      Assert.Contains("DEBUG {{       block", lines);
      Assert.Contains("INFO    inside", lines);
      Assert.Contains(lines, l => l.StartsWith("DEBUG   Exception: boom"));
      Assert.Contains("DEBUG        }}", lines);
    }

    [Fact]
    public void ProgressGoesToListenersOnly()
    {
      List<LogMessageEventArgs> seen = new List<LogMessageEventArgs>();
      EventHandler<LogMessageEventArgs> handler = (s, e) => seen.Add(e);
      Log.ShowMessage += handler;
      Log.Progress("copying");
      Log.Progress(3, Log.Level.Error, "step", "a", 1);
      Log.ShowMessage -= handler;
      Assert.Equal(2, seen.Count);
      Assert.Equal(Log.Level.Info, seen[0].Level);
      Assert.Equal("step" + Environment.NewLine + "a1", seen[1].FullMessage);
      Assert.DoesNotContain(Lines(), l => l.Contains("copying"));
    }

    [Fact]
    public void DetachStopsTheFileUntilAttach()
    {
      Log.Detach();
      Log.Write("while detached");
      Log.Attach();
      Log.Write("after attach");
      Assert.DoesNotContain(Lines(), l => l.Contains("while detached"));
      Assert.Contains("DEBUG after attach", Lines());
    }

    [Fact]
    public void LocalLevelsMapOntoLog4net()
    {
      Assert.Equal(log4net.Core.Level.Debug, Log.ConvertLevel(Log.Level.Message));
      Assert.Equal(log4net.Core.Level.Info, Log.ConvertLevel(Log.Level.Segment));
      Assert.Equal(log4net.Core.Level.Warn, Log.ConvertLevel(Log.Level.Warning));
      Assert.Equal(log4net.Core.Level.Trace, Log.ConvertLevel(Log.Level.Trace));
      Assert.Equal(log4net.Core.Level.Fatal, Log.ConvertLevel(Log.Level.Fatal));
    }
  }
}
