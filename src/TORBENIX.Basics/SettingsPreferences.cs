using System;
using System.Configuration;
using System.IO;

namespace TORBENIX.Basics
{
  public class SettingsPreferences : Preferences
  {
    #region Fields

    private SettingsSection Section;

    public ServiceUrls Services;

    #endregion

    #region ServiceUrls

    public class ServiceUrls
    {
      internal SettingsSection Section;
      private int _useBackUpWs;

      /// <summary>
      /// Selects the backup web service (0 to 2)
      /// </summary>
      public int BackupWebService
      {
        set
        {
          _useBackUpWs = (value < 0 || value > 2) ? 0 : value;
        }
        get
        {
          return _useBackUpWs;
        }
      }

      public string BaseUrl
      {
        get
        {
          string url = Section.BaseUrl;
          url = url.Replace("v04", "v05");
          switch (_useBackUpWs)
          {
            case 0:
              break;
            case 1:
              url = url.Replace("zenvobex-", "zenvobex2-");
              break;
            case 2:
              url = url.Replace("zenvobex.example/", "zenvobexsw.example/");
              url = url.Replace("www.", "");
              url = url.Replace("zenvobex-", "zenvobex");
              break;
          }
          return url;
        }
      }

      public string SupportUrl
      {
        get
        {
          string url = BaseUrl + Section.SupportUrl;
          switch (_useBackUpWs)
          {
            case 0:
              break;
            case 1:
              url = url.Replace("zenvobex-", "zenvobex2-");
              break;
            case 2:
              url = url.Replace("zenvobex.example/", "zenvobexsw.example/");
              url = url.Replace("www.", "");
              url = url.Replace("zenvobex-", "zenvobex");
              url = url.Replace("v05", "v05a");
              break;
          }
          return url;
        }
      }
    }

    #endregion

    public SettingsPreferences()
    {
      Option = PreferenceOption.Application;
      Section = (SettingsSection)ConfigurationManager.GetSection("Settings");
#if vg
      Services = new ServiceUrls { Section = Section };
#endif
    }

    #region Implementation of Event Stream

    public string TemporaryFolder
    {
      get
      {
        return Section.TemporaryFolder;
      }
      set
      {
        if ((value == null) || (value.Length == 0))
        {
          Section.TemporaryFolder = @"C:\TORBENIX";
        }
        else
        {
          Section.TemporaryFolder = value.TrimEnd('\\');
        }
      }
    }

    public string LogfilesFolder
    {
      get
      {
        return TemporaryFolder + "\\Logfiles";
      }
    }

    public string SupportRequestFolder
    {
      get
      {
        return TemporaryFolder + "\\SupportFiles";
      }
    }

    public string VersionString
    {
      get
      {
        return Section.VersionString;
      }
      set
      {
        Section.VersionString = value;
      }
    }

    public string OutputDvdFolder
    {
      get
      {
        return Section.OutputDvdFolder;
      }
      set
      {
        if ((value == null) || (value.Length == 0))
        {
          Section.OutputDvdFolder = @"C:\TORBENIX\Dvd";
        }
        else
        {
          Section.OutputDvdFolder = value.TrimEnd('\\');
        }
      }
    }

    public string OutputHdFolder
    {
      get
      {
        return Section.OutputHdFolder;
      }
      set
      {
        if ((value == null) || (value.Length == 0))
        {
          Section.OutputHdFolder = @"C:\TORBENIX\Hd";
        }
        else
        {
          Section.OutputHdFolder = value.TrimEnd('\\');
        }
      }
    }

    
    public string InputHdFolder
    {
      get
      {
        return Section.InputHdFolder;
      }
      set
      {
        if ((value == null) || (value.Length == 0))
        {
          Section.InputHdFolder = @"C:\TORBENIX";
        }
        else
        {
          Section.InputHdFolder = value.TrimEnd('\\');
        }
      }
    }

    public string InputDvdFolder
    {
      get
      {
        return Section.InputDvdFolder;
      }
      set
      {
        if ((value == null) || (value.Length == 0))
        {
          Section.InputDvdFolder = @"C:\TORBENIX";
        }
        else
        {
          Section.InputDvdFolder = value.TrimEnd('\\');
        }
      }
    }

    #endregion
  }

  class SettingsSection : ConfigurationSection
  {
    private int _useBackUpWs;

    /// <summary>
    /// The section comes from ConfigurationManager.GetSection, which hands it out read-only; the
    /// preferences' setters change it for the running program.
    /// </summary>
    public override bool IsReadOnly()
    {
      return false;
    }

    #region Implementation of EventStream

    [ConfigurationProperty("TemporaryFolder")]
    public string TemporaryFolder
    {
      get
      {
        return (string)this["TemporaryFolder"];
      }
      set
      {
        this["TemporaryFolder"] = value;
      }
    }

    [ConfigurationProperty("OutputDvdFolder")]
    public string OutputDvdFolder
    {
      get
      {
        return (string)this["OutputDvdFolder"];
      }
      set
      {
        this["OutputDvdFolder"] = value;
      }
    }

    [ConfigurationProperty("OutputHdFolder")]
    public string OutputHdFolder
    {
      get
      {
        return (string)this["OutputHdFolder"];
      }
      set
      {
        this["OutputHdFolder"] = value;
      }
    }

    [ConfigurationProperty("InputDvdFolder")]
    public string InputDvdFolder
    {
      get
      {
        return (string)this["InputDvdFolder"];
      }
      set
      {
        this["InputDvdFolder"] = value;
      }
    }

    [ConfigurationProperty("InputHdFolder")]
    public string InputHdFolder
    {
      get
      {
        return (string)this["InputHdFolder"];
      }
      set
      {
        this["InputHdFolder"] = value;
      }
    }

    [ConfigurationProperty("VersionString", DefaultValue = "1.00")]
    public string VersionString
    {
      get
      {
        return (string)this["VersionString"];
      }
      set
      {
        this["VersionString"] = value;
      }
    }
    [ConfigurationProperty("BaseUrl", DefaultValue = "http://www.zenvobex-software.example/HS/prog/")]
    public string BaseUrl
    {
      get
      {
        return (string)this["BaseUrl"];
      }
    }
    [ConfigurationProperty("SupportUrl", DefaultValue = "support/v04/Support.php")]
    public string SupportUrl
    {
      get
      {
        return (string)this["SupportUrl"];
      }
    }
    #endregion
  }
}
