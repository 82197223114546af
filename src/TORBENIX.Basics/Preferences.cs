/*
 * Holds user preferences in a User.config file inside a TORBENIX folder under common application
 * data, plus helpers for TORBENIX folders and default paths. The static constructor maps and opens
 * that file before any static member is used, writing it in full when it did not exist yet. Setup
 * must run before Licence, Gui, Settings or SetLanguage are used, since those objects are null
 * until then. LastFolders and ProjectSettings store and save a default folder the first time their
 * key reads null.
 */
using System;
using System.IO;
using System.Configuration;
using System.Windows.Forms;
using System.Management;

namespace TORBENIX.Basics
{
  /// <summary>
  /// X and Y with an interlace flag; the XmlAttribute markers make XML serialization write all
  /// three as attributes of one element.
  /// </summary>
  public struct Resolution
  {
    [System.Xml.Serialization.XmlAttribute]
    public int X;
    [System.Xml.Serialization.XmlAttribute]
    public int Y;
    [System.Xml.Serialization.XmlAttribute]
    public bool IsInterlaced;

    /// <summary>
    /// For example X = 1920, Y = 1080 gives "1920 x 1080", or "1920 x 1080i" when IsInterlaced is
    /// set.
    /// </summary>
    public override string ToString()
    {
      if (IsInterlaced)
        return X + " x " + Y + "i";
      else
        return X + " x " + Y;
    }
  }

  /// <summary>
  /// Where a preferences class takes its values from.
  /// </summary>
  public enum PreferenceOption
  {
    Application
  }

  public class Preferences
  {
    protected PreferenceOption Option;

    public static string ProductName
    {
      get
      {
        // The product name is the namespace of this class, "TORBENIX.Basics" as declared, so moving
        // the class to another namespace changes the name everywhere it is used.
        return typeof(Preferences).Namespace; // Information! changing classes will break user settings, maintaining internal class namespace and structure (right name in above using)
      }
    }

    /// <summary>
    /// Opened once by the static constructor and shared by all subclasses through GetSection, Save
    /// and Teardown.
    /// </summary>
    protected static Configuration UserConfig;
    private static ExeConfigurationFileMap _fileMap;

    /// <summary>
    /// Each read builds the path and creates the directory when absent, so callers can write into
    /// the returned folder at once.
    /// </summary>
    protected static string DataFolder
    {
      get
      {
        string data = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        data = Path.Combine(data, "TORBENIX");
        if (!Directory.Exists(data)) { Directory.CreateDirectory(data); }
        return data;
      }
    }

    /// <summary>
    /// Same pattern as DataFolder, rooted at the common program files folder.
    /// </summary>
    protected static string ProgramFilesFolder
    {
      get
      {
        string program = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);
        program = Path.Combine(program, "TORBENIX");
        if (!Directory.Exists(program)) { Directory.CreateDirectory(program); }
        return program;
      }
    }

    protected static string DocumentsFolder
    {
      get
      {
        string program = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        program = Path.Combine(program, "TORBENIX");
        if (!Directory.Exists(program)) { Directory.CreateDirectory(program); }
        return program;
      }
    }

    static Preferences()
    {
      _fileMap = new ExeConfigurationFileMap();
      // Where to load user settings info?
      _fileMap.ExeConfigFilename = Path.Combine(Preferences.DataFolder, "User.config");

      LastFolders lf = new LastFolders();

      // Checked before opening, because this flag decides below whether a full copy must be
      // written to create the file.
      bool _userConfigExists = File.Exists(_fileMap.ExeConfigFilename);

      UserConfig = ConfigurationManager.OpenMappedExeConfiguration(_fileMap, ConfigurationUserLevel.None);

      if (UserConfig == null) return;

      if (!_userConfigExists) UserConfig.Save(ConfigurationSaveMode.Full);
    }

    /// <summary>
    /// Saves with ConfigurationSaveMode.Full, writing every property, whereas Save writes only
    /// those that differ from inherited values.
    /// </summary>
    internal static void Teardown()
    {
      if (UserConfig != null) UserConfig.Save(ConfigurationSaveMode.Full);
    }

    static ProjectSettings project;

    static LicencePreferences _licence;
    static GuiPreferences _gui;
    static SettingsPreferences _settings;
    public event EventHandler Changed;
    public virtual void RaiseChanged(string property)
    {
      if (Changed != null) Changed(this, new EventArgs());
    }

    internal static ConfigurationSection GetSection(string section)
    {
      return UserConfig.Sections[section];
    }

    internal static void Save()
    {
      UserConfig.Save(ConfigurationSaveMode.Minimal);
    }

    /// <summary>
    /// Copies the GUI language code into SettingsHelper.Current; Gui is null until Setup has run.
    /// </summary>
    public static void SetLanguage()
    {
      SettingsHelper.Current["LanguageCode"] = Preferences.Gui.LanguageCode;
    }

    public static ProjectSettings Project
    {
      get
      {
        return project;
      }
    }

    /// <summary>
    /// Each call builds fresh preference objects, so handlers attached to Changed on the earlier
    /// ones are no longer reached through Licence, Gui or Settings.
    /// </summary>
    internal static void Setup()
    {
      _licence = new LicencePreferences();
      _gui = new GuiPreferences();
      _settings = new SettingsPreferences();
    }

    public static LicencePreferences Licence
    {
      get
      {
        return _licence;
      }
    }

    public static GuiPreferences Gui
    {
      get
      {
        return _gui;
      }
    }

    public static SettingsPreferences Settings
    {
      get
      {
        return _settings;
      }
    }
  }

  public class LastFolders
  {
    public string RecordingFolder
    {
      get
      {
        // On first read the key is null, so the folder defaults to <common application
        // data>\TORBENIX and is saved at once for later reads.
        if (SettingsHelper.Current["RecordingFolder"] == null)
        {
          SettingsHelper.Current["RecordingFolder"] = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TORBENIX");
          SettingsHelper.Current.Save();
        }
        return SettingsHelper.Current["RecordingFolder"] as string;
      }
      set
      {
        // Every assignment saves immediately rather than waiting for a later Save call.
        SettingsHelper.Current["RecordingFolder"] = value;
        SettingsHelper.Current.Save();
      }
    }
  }

  public class Settings
  {
    LastFolders _LastFolders = new LastFolders();
    public LastFolders LastFolders { get { return _LastFolders; } }
  }

  public class ProjectSettings
  {
    public string BaseFolder
    {
      get
      {
        // Defaults to <common application data>\TORBENIX\Projects, built by nesting Path.Combine,
        // and is stored in the machine configuration on first read.
        if (SettingsHelper.MachineConfig["ProjectFolder"] == null)
        {
          SettingsHelper.MachineConfig["ProjectFolder"] = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TORBENIX"), "Projects");
          SettingsHelper.MachineConfig.Save();
        }
        return SettingsHelper.MachineConfig["ProjectFolder"] as string;
      }
    }

    public string LastProject
    {
      get
      {
        if (SettingsMachineHelper.Get("LastProjectFile") == "")
        {
          SettingsMachineHelper.Set("LastProjectFile", @"");
        }
        return SettingsMachineHelper.Get("LastProjectFile");
      }
      set
      {
        SettingsMachineHelper.Set("LastProjectFile", value);
      }
    }
  }
}
