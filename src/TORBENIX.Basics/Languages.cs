using System;
using System.Collections.Generic;

namespace TORBENIX.Basics
{
  public class LanguageDef : IComparable
  {
    public string Code;
    public string Name;
    public string[] ShortNames;

    /// <summary>
    /// The name may carry short names after '|'. For example "German|de|deu" gives Name "German"
    /// and ShortNames {"de", "deu"}, each trimmed. Without '|', ShortNames stays null.
    /// </summary>
    public LanguageDef(string code, string name)
    {
      this.Code = code;
      int index = name.IndexOf('|');
      if (index >= 0)
      {
        this.Name = name.Substring(0, index);
        string[] names = name.Substring(index + 1).Split(new char[] {'|'});
        ShortNames = new string[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
          ShortNames[i] = names[i].Trim();
        }
      }
      else
      {
        this.Name = name;
      }
    }

    public override string ToString()
    {
      return Name;
    }

    #region IComparable Members

    /// <summary>
    /// Sorts by display name. Throws if obj is not a LanguageDef.
    /// </summary>
    public int CompareTo(object obj)
    {
      return this.Name.CompareTo(((LanguageDef)obj).Name);
    }

    #endregion
  }

  public class LanguageManager
  {
    private static LanguageList _languages = new LanguageList();

    /// <summary>
    /// Exact, case-sensitive match on Code. Returns null when nothing matches.
    /// </summary>
    public static LanguageDef FindByCode(string code)
    {
      foreach (LanguageDef def in _languages)
      {
        if (def.Code == code)
          return def;
      }
      return null;
    }

    /// <summary>
    /// Case-insensitive match on any short name, first hit in list order. Iterating a definition
    /// built without '|' throws, because its ShortNames is null.
    /// </summary>
    public static LanguageDef FindByShortName(string shortName)
    {
      foreach (LanguageDef def in _languages)
      {
        foreach (string name in def.ShortNames)
        {
          if (string.Compare(name, shortName, true) == 0)
            return def;
        }
      }
      return null;
    }

    /// <summary>
    /// Returns the live list, not a copy; changes made by callers affect every lookup.
    /// </summary>
    public static List<LanguageDef> Languages
    {
      get { return _languages; }
    }
  }

  /// <summary>
  /// Used to initialise LanguageDef from a string and conveniently initialise LanguageManager._languages
  /// It pretends to be a generic collection of LanguageDef but has an add that takes a single delimited string and simply creates a new LanguageDef
  /// </summary>
  class LanguageList : List<LanguageDef>
  {
    /// <summary>
    /// The argument order is (names, code), the reverse of the LanguageDef constructor.
    /// </summary>
    internal void Add(string names, string code)
    {
      Add(new LanguageDef(code, names));
    }
  }
}
