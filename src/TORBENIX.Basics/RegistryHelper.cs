using System;
using System.Security;
using System.Security.Permissions;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using Microsoft.Win32;

namespace TORBENIX.Basics
{
  /// <summary>
  /// RegistryHelper provides read/write access to the registry.
  /// </summary>
  public class RegistryHelper
  {
    /// <summary>
    /// The default access rights are ReadKey and WriteKey.
    /// </summary>
    bool _showError = false;
    string _subKey;

    RegistryKey _baseRegistryKey;
    RegistryRights _accessRights;

    #region DLLImports

    /// <summary>
    /// Creates or opens the specified key. Returns error code.
    /// </summary>
    [DllImport("advapi32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
    private static extern int RegCreateKey(uint keyBase, string keyName, out IntPtr keyHandle);

    /// <summary>
    /// Opens the specified key. Returns a key.
    /// </summary>
    [DllImport("advapi32.dll", SetLastError = true)]
    private static extern int RegOpenKeyA(
      uint hKey,
      string lpSubKey,
      ref IntPtr phkResult);

    /// <summary>
    /// Sets the data and type of a specified value under a registry key.
    /// </summary>
    [DllImport("advapi32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
    private static extern int RegSetValueEx
        (IntPtr keyBase,
       string valueName,
       IntPtr reserved,
       RegistryValueKind type,
       ref Int32 data,
       int rawDataLength);

    /// <summary>
    /// Closes a key handle.
    /// </summary>
    [DllImport("advapi32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
    private static extern int RegCloseKey(IntPtr keyHandle);

    #endregion

    private RegistryHelper() { }

    /// <summary>
    /// Construction requires a starting key, subkey, and value
    /// </summary>
    /// <param name="key">Registry key, HKLM, HKCU, etc.</param>
    /// <param name="subkey">subkey; ok if this doesn't exist, it will be created.</param>
    public RegistryHelper(RegistryKey key, string subkey)
    {
      _baseRegistryKey = key;
      _subKey = subkey;
      _accessRights = RegistryRights.ReadKey | RegistryRights.WriteKey;
    }

    public RegistryHelper(RegistryKey key, string subkey, RegistryRights accessRights)
    {
      _baseRegistryKey = key;
      _subKey = subkey;
      _accessRights = accessRights;
    }

    public bool ShowError
    {
      get { return _showError; }
      set { _showError = value; }
    }

    public string SubKey
    {
      get { return _subKey; }
      set { _subKey = value; }
    }

    public RegistryKey BaseRegistryKey
    {
      get { return _baseRegistryKey; }
      set { _baseRegistryKey = value; }
    }


    #region Registry read/write methods

    /// <summary>
    /// Method  for accessing the Windows Registry - read the specified value from the HKLM
    /// </summary>
    /// <param name="SubKey">The SubKey to use relative to the node in Init </param>
    /// <param name="KeyName">The Key (or value) name to retrieve the value for</param>
    /// <returns>Value for KeyName</returns>
    /// <exception cref="System.Security.SecurityException">The user does not have the permissions required to read from the registry key. </exception>
    /// <exception cref="System.UnauthorizedAccessException">The user does not have the necessary registry rights.</exception>
    public string Read(string KeyName)
    {
      // Returns "" when the base key, subkey or value is missing. So callers cannot tell a missing
      // value from an empty one.
      RegistryKey rk = _baseRegistryKey;
      if (rk != null)
      {
        RegistryKey sk1 = rk.OpenSubKey(SubKey);
        using (sk1)
        {
                // If the RegistryKey exists
          if (sk1 != null)
          {
                    // An empty name is mapped to null, so it reads the key's default value.
                    if (KeyName == "") KeyName = null;
                    object obj = sk1.GetValue(KeyName);
                    if (obj != null)
            {
              // Non-string values come back as their ToString text. For example a DWORD 5 gives
              // "5".
              return obj.ToString();
            }
          }
        }
      }
      return "";
    }

    public int ReadInt(string KeyName, int defaultValue)
    {
      string value = Read(KeyName);
      int result = defaultValue;
      if (value != null)
      {
        // Values that are not whole numbers, including the "" returned when missing, fall back to
        // defaultValue.
        if (!int.TryParse(value, out result))
          result = defaultValue;
      }
      return result;
    }

    /// <summary>
    /// Method for writing the registry settings
    /// </summary>
    /// <param name="KeyName">The KeyName to create or open</param>
    /// <param name="value">The value to be assigned</param>
    /// <returns>true if success else false</returns>
    public bool Write(string KeyName, object value)
    {
      // Creates the subkey if it is missing. Any failure, including a null base key, is logged to
      // Debug output and returns false.
      RegistryKey rk = _baseRegistryKey;

      try
      {
        // Create or open the subkey
        RegistryKey sk1 = rk.CreateSubKey(SubKey);
        using (sk1)
        {
          // Strings are forced to REG_SZ. Other types let the registry infer the kind, for example
          // an int becomes a DWORD.
          if (!(value is String)) { sk1.SetValue(KeyName, value); }
          if (value is String) { sk1.SetValue(KeyName, value.ToString(), RegistryValueKind.String); }
        }
        return true;
      }
      catch (Exception e)
      {
        ShowErrorMessage(e, "Writing registry " + KeyName);
        return false;
      }
    }

    /// <summary>
    /// Only writes if key or value already exists
    /// </summary>
    /// <param name="KeyName"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public bool SetExistingInt(string KeyName, object value)
    {
      RegistryKey rk = _baseRegistryKey;
      RegistryKey sk1 = rk.OpenSubKey(SubKey);
      if (sk1 == null)
        return false;
      else
      {
        using (sk1)
        {
          // Int32.MaxValue stands for "absent". A stored value equal to Int32.MaxValue is
          // therefore treated as missing and not overwritten.
          int result = (int)sk1.GetValue(KeyName, Int32.MaxValue);
          if (result == Int32.MaxValue)
            return false;
          else
            return Write(KeyName, value);
        }
      }
    }



    /// <summary>
    /// Delete the current key or KeyName
    /// </summary>
    /// <param name="KeyName">Key to delete</param>
    /// <returns>true if success else false</returns>
    public bool DeleteKey(string KeyName)
    {
      RegistryKey rk = _baseRegistryKey;

      try
      {
        // Check if the KeyName Exists
        RegistryKey sk1 = 
          rk.OpenSubKey(SubKey + "\\" + KeyName, true);
        using (sk1)
        {
          if (sk1 == null)
            return true;
          // Deletes the path relative to the base key. This fails, and returns false, if the key
          // still has subkeys.
          rk.DeleteSubKey(SubKey + "\\" + KeyName);
        }
        return true;
      }
      catch (Exception e)
      {
        ShowErrorMessage(e, "Reading registry " + KeyName);
        return false;
      }
    }

    /// <summary>
    /// Delete the current key and all its subkeys
    /// </summary>
    /// <returns>true if success else false</returns>
    public bool DeleteSubKeyTree()
    {
      RegistryKey rk = _baseRegistryKey;
      try
      {
        RegistryKey sk1 = rk.OpenSubKey(SubKey);
        using (sk1)
        {
          if (sk1 != null)
          {
            // Removes the key and everything beneath it. A key that is already absent counts as
            // success.
            rk.DeleteSubKeyTree(_subKey);
          }
        }
        return true;
      }
      catch (Exception e)
      {
        ShowErrorMessage(e, "Reading SubKeyTree");
        return false;
      }
    }

    /// <summary>
    /// Retrieve the count of subkeys at the current key
    /// </summary>
    /// <returns>Count of subkeys</returns>
    public int SubKeyCount()
    {
      RegistryKey rk = _baseRegistryKey;

      try
      {
        RegistryKey sk1 = rk.OpenSubKey(SubKey);
        using (sk1)
        {
          if (sk1 != null)
          {
            // Returns 0 for a missing key or any error, so an absent key looks the same as an
            // empty one.
            return sk1.SubKeyCount;
          }
          else
            return 0;
        }
      }
      catch (Exception e)
      {
        ShowErrorMessage(e, "Reading SubKey Count");
        return 0;
      }
    }

    /// <summary>
    /// Retrieve the count of values in the key
    /// </summary>
    /// <returns>Count of values</returns>
    public int ValueCount()
    {
      RegistryKey rk = _baseRegistryKey;
      int returnValue;

      try
      {
        RegistryKey sk1 = rk.OpenSubKey(SubKey);
        if (sk1 != null)
        {
          returnValue = sk1.ValueCount;
          sk1.Close();
          return returnValue;
        }
        else
          return 0;
      }
      catch (Exception e)
      {
        ShowErrorMessage(e, "Retrieving registry Value Count");
        return 0;
      }
    }

    #endregion

    #region common

    /// <summary>
    /// Title is not used. Errors go only to the Debug output and never reach the user.
    /// </summary>
    private void ShowErrorMessage(Exception e, string Title)
    {
      Debug.WriteLine("Registry Error: " + e.Message);
      return;
    }
    #endregion
  }// END CLASS DEFINITION RegistryHelper
}
