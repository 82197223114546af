/*
 * Builds product name, version and demo-mode strings from assembly metadata and the demo flag.
 * Version comes from this assembly's version number and feeds the long, short and company-prefixed
 * strings. Language maps the GUI language code through LanguageManager, so it depends on
 * Preferences.Setup having run.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace TORBENIX.Basics
{
  public partial class ProductInfo
  {
    const bool _isBeta = false;   // Change the licensing behaviour for a beta version

    static bool _isDemo;

    public static string GUID
    {
      get
      {
        // Get the GUID associated with this assembly
        return ((GuidAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(GuidAttribute), false)).Value;
      }
    }

    public static bool IsDemo
    {
      get
      {
        return _isDemo;
      }
    }

    public static string ProductVersionString
    {
      get
      {
        return ProductName + " " + (IsDemo ? "Demo" : "Version") + " " + Version;
      }
    }

    /// <summary>
    /// The data product version- same as Version but omitting revision portion
    /// </summary>
    public static string ProductVersionStringShort
    {
      get
      {
        Version version = new Version(Version);
        return string.Format("{0}.{1}.{2} {3}", version.Major, version.Minor, version.Build, IsDemo ? "Demo" : "");
      }
    }

    public static string CompanyProductVersionString
    {
      get
      {
        return CompanyName + " " + ProductVersionString;
      }
    }

    public static string Version
    {
      get
      {
        Version vers = typeof(ProductInfo).Assembly.GetName().Version;
        if (vers != null) return vers.ToString();
        return ""; // Should not get here unless Version Info is bad
      }
    }
    public static string ProductName
    {
      get
      {
        return AssemblyProduct;
      }
    }
    public static string ProductNameShort
    {
      get
      {
        string product = ProductName;
        if (ProductName.ToLower().StartsWith("torbenix"))
        {
          product = ProductName.Substring(4);
        }
        return product + " " + Version;
      }
    }

    public static string CompanyName
    {
      get { return AssemblyCompany; }
    }

    public static int ProductCode
    {
      get { return 35; }
    }

    public static string Language
    {
      get
      {
        // A known code yields the first short name of its LanguageDef; an unknown code is returned
        // unchanged.
        LanguageDef def = LanguageManager.FindByCode(Preferences.Gui.LanguageCode);
        if (def != null)
        {
          return def.ShortNames[0];
        }
        else
        {
          return Preferences.Gui.LanguageCode;
        }
      }
    }
  }
}
