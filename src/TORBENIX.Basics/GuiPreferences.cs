/*
 * Gives the application typed access to the GUI settings in the "Settings" configuration section.
 * GuiPreferences fetches the section once in its constructor, and each property reads or writes
 * the matching GuiSection value in memory. Changes therefore last for the running program; nothing
 * here writes them back to the file. A few properties add logic on top: the skins folder gets a
 * default and loses trailing backslashes, and the window position is kept as text and checked
 * against the screens.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TORBENIX.Basics
{
  public class GuiPreferences : Preferences
  {
    #region Fields

    private GuiSection Section;

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// The cast works only if the configuration declares Settings with the GuiSection type, and
    /// otherwise throws InvalidCastException. If the section is missing, GetSection returns null
    /// and every property access then throws NullReferenceException.
    /// </summary>
    public GuiPreferences()
    {
      Option = PreferenceOption.Application;
      Section = (GuiSection)ConfigurationManager.GetSection("Settings");
    }
    #endregion

    #region Implementation of Event Stream

    public string SkinningFolder
    {
      get
      {
        return Section.SkinningFolder;
      }
      set
      {
        // Null or empty falls back to Skins under the startup folder. Other values lose their
        // trailing backslashes, so SelectedSkinFolder can add exactly one.
        if ((value == null) || (value.Length == 0))
        {
          Section.SkinningFolder = System.Windows.Forms.Application.StartupPath + @"\Skins";
        }
        else
        {
          Section.SkinningFolder = value.TrimEnd('\\');
        }
      }
    }

    public string SelectedSkinFolder
    {
      get
      {
        // For example, SkinningFolder C:\App\Skins with SelectedSkin Blue gives C:\App\Skins\Blue;
        // a null skin leaves a trailing backslash.
        return SkinningFolder + "\\" + SelectedSkin;
      }
    }

    public string SelectedSkin
    {
      get
      {
        return Section.SelectedSkin;
      }
      set
      {
        Section.SelectedSkin = value;
      }
    }


    public bool InverseCutList
    {
      get
      {
        return Section.InverseCutList;
      }
      set
      {
        Section.InverseCutList = value;
      }
    }

    public bool AutoLoadWebContent
    {
      get
      {
        return Section.AutoLoadWebContent;
      }
      set
      {
        Section.AutoLoadWebContent = value;
      }
    }

    public Rectangle MainWindowPosition
    {
      get
      {
        // The value is stored as "left;top;width;height". Null falls back to 100,100 with size
        // 790x600, and a string with fewer than four parts or non-numbers throws.
        string s = Section.MainWindowPosition;
        if (s == null)
          return new Rectangle(100, 100, 790, 600);

        string[] value = s.Split(';');
        Rectangle rect = new Rectangle(int.Parse(value[0]), int.Parse(value[1]), int.Parse(value[2]), int.Parse(value[3]));
        // The saved rectangle is used if it overlaps the working area of any screen, even partly.
        // For example, a rectangle at x 5000 with a single 1920-wide screen overlaps nothing and
        // gets the default.
        foreach (Screen screen in Screen.AllScreens)
        {
          // set the window ontop of maximum one screen (before: null if more then one screen (for / icw virtual screens), leading to wrong positions)
          if (rect.IntersectsWith(screen.WorkingArea))
            return rect;
        }
        return new Rectangle(100, 100, 790, 600);
      }
      set
      {
        // For example, a rectangle at 10,20 sized 800x600 is stored as "10;20;800;600", the form
        // the getter splits.
        Section.MainWindowPosition = value.Left + ";" + value.Top + ";" + value.Width + ";" + value.Height;
      }
    }

    public bool WarnReceiverFormat
    {
      get
      {
        return Section.WarnReceiverFormat;
      }
      set
      {
        Section.WarnReceiverFormat = value;
      }
    }

    public bool AlwaysAutoMerge
    {
      get
      {
        return Section.AlwaysAutoMerge;
      }
      set
      {
        Section.AlwaysAutoMerge = value;
      }
    }

    public bool AlwaysScanAdvertising
    {
      get
      {
        return Section.AlwaysScanAdvertising;
      }
      set
      {
        Section.AlwaysScanAdvertising = value;
      }
    }

    public AutoAdScanMode ScanAdvertisingMode
    {
      get
      {
        return Section.ScanAdvertisingMode;
      }
      set
      {
        Section.ScanAdvertisingMode = value;
      }
    }

    /// <summary>
    /// Held in the section as ScanAdvertisingMode and read back by casting the stored value to this
    /// type.
    /// </summary>
    public enum AutoAdScanMode
    {
      Never = 0,
      Ask = 1,
      Always = 2
    }

    public bool IntenseScanAdvertising
    {
      get
      {
        return Section.IntenseScanAdvertising;
      }
      set
      {
        Section.IntenseScanAdvertising = value;
      }
    }

    public bool AlwaysAskOutputDir
    {
      get
      {
        return Section.AlwaysAskOutputDir;
      }
      set
      {
        Section.AlwaysAskOutputDir = value;
      }
    }

    public string LanguageCode
    {
      get
      {
        return Section.LanguageCode;
      }
      set
      {
        Section.LanguageCode = value;
      }
    }
    #endregion
  }

  /// <summary>
  /// The "Settings" section of the program's configuration. It carries the SettingsSection values
  /// too, so SettingsPreferences reads the same section.
  /// </summary>
  class GuiSection : SettingsSection
  {
    #region Implementation of Event Stream

    [ConfigurationProperty("SkinningFolder")]
    public string SkinningFolder
    {
      get
      {
        return (string)this["SkinningFolder"];
      }
      set
      {
        this["SkinningFolder"] = value;
      }
    }

    [ConfigurationProperty("SelectedSkin")]
    public string SelectedSkin
    {
      get
      {
        return (string)this["SelectedSkin"];
      }
      set
      {
        this["SelectedSkin"] = value;
      }
    }

    [ConfigurationProperty("InverseCutList")]
    public bool InverseCutList
    {
      get
      {
        return (bool)this["InverseCutList"];
      }
      set
      {
        this["InverseCutList"] = value;
      }
    }

    [ConfigurationProperty("AutoLoadWebContent")]
    public bool AutoLoadWebContent
    {
      get
      {
        return (bool)this["AutoLoadWebContent"];
      }
      set
      {
        this["AutoLoadWebContent"] = value;
      }
    }

    /// <summary>
    /// The DefaultValue applies when the attribute is absent, in the same text form that
    /// GuiPreferences.MainWindowPosition parses.
    /// </summary>
    [ConfigurationProperty("MainWindowPosition", DefaultValue = "100;100;790;600")]
    public string MainWindowPosition
    {
      get
      {
        return (string)this["MainWindowPosition"];
      }
      set
      {
        this["MainWindowPosition"] = value;
      }
    }

    [ConfigurationProperty("WarnReceiverFormat")]
    public bool WarnReceiverFormat
    {
      get
      {
        return (bool)this["WarnReceiverFormat"];
      }
      set
      {
        this["WarnReceiverFormat"] = value;
      }
    }

    [ConfigurationProperty("AlwaysAutoMerge")]
    public bool AlwaysAutoMerge
    {
      get
      {
        return (bool)this["AlwaysAutoMerge"];
      }
      set
      {
        this["AlwaysAutoMerge"] = value;
      }
    }

    [ConfigurationProperty("AlwaysScanAdvertising")]
    public bool AlwaysScanAdvertising
    {
      get
      {
        return (bool)this["AlwaysScanAdvertising"];
      }
      set
      {
        this["AlwaysScanAdvertising"] = value;
      }
    }

    [ConfigurationProperty("ScanAdvertisingMode")]
    public GuiPreferences.AutoAdScanMode ScanAdvertisingMode
    {
      get
      {
        // The boxed value from the base indexer is unboxed to the enum; a stored value of another
        // type throws InvalidCastException.
        return (GuiPreferences.AutoAdScanMode)this["ScanAdvertisingMode"];
      }
      set
      {
        this["ScanAdvertisingMode"] = value;
      }
    }

    [ConfigurationProperty("IntenseScanAdvertising")]
    public bool IntenseScanAdvertising
    {
      get
      {
        return (bool)this["IntenseScanAdvertising"];
      }
      set
      {
        this["IntenseScanAdvertising"] = value;
      }
    }

    [ConfigurationProperty("AlwaysAskOutputDir")]
    public bool AlwaysAskOutputDir
    {
      get
      {
        return (bool)this["AlwaysAskOutputDir"];
      }
      set
      {
        this["AlwaysAskOutputDir"] = value;
      }
    }

    /// <summary>
    /// Without a LanguageCode attribute the program gets "en".
    /// </summary>
    [ConfigurationProperty("LanguageCode", DefaultValue = "en")]
    public string LanguageCode
    {
      get
      {
        return (string)this["LanguageCode"];
      }
      set
      {
        this["LanguageCode"] = value;
      }
    }
    #endregion
  }
}
