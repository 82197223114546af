/*
 * Records an installation date in the registry and reads it back. The date comes either from a
 * WinSAT registry key or from a container.xml catalog under IsoPath, keyed partly by a hash built
 * from the decoded Windows product key. All members are static and share the two error-code
 * fields. A failing step stores an error code and an internal error code and then throws a bare
 * ApplicationException, so the caller catches it and reads GetErrorCode and GetInternalErrorCode
 * afterwards. DebugDetails and SetInstallDate write only in the branches that KeyOffset2 selects,
 * while GetInstallDate reads. The HKLM registry view follows Program.isDebug: 32-bit when it is
 * true, 64-bit otherwise.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;
using Microsoft.Win32;
using System.IO;
using System.Reflection;
using System.Xml;

namespace DotNetCheck
{
  public class InstallDateHelper
  {
    #region imports

    /// <summary>
    /// Win32 calls that query a value and open a key; both return a Win32 error code, with 0
    /// meaning success, and take raw root handles such as the HKEY_ fields below.
    /// </summary>
    [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern int RegQueryValueEx(UIntPtr hKey, string lpValueName, int lpReserved, out uint lpType, byte[] lpData, ref int lpcbData);

    [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern int RegOpenKeyEx(UIntPtr hKey, string subKey, uint options, int sam, out UIntPtr phkResult);

    #endregion imports


    /// <summary>
    /// Internal error code
    /// </summary>
    private static int _internalErrorCode = 0;

    /// <summary>
    /// error code needed for the exception handler
    /// </summary>
    private static int _errorCode = 0;

    /// <summary>
    /// valid pathes for the application to run
    /// </summary>
    private static string[] AppPaths = new string[] { @"C:\TORBENIX-MS_Toolbox\TORBENIX-MS_Toolbox.exe", @"D:\TORBENIX-MS_Toolbox\TORBENIX-MS_Toolbox.exe", @"E:\TORBENIX-MS_Toolbox\TORBENIX-MS_Toolbox.exe", @"F:\TORBENIX-MS_Toolbox\TORBENIX-MS_Toolbox.exe" };

    /// <summary>
    /// path of an existing iso file, CD-R/W
    /// </summary>
    private static string IsoPath = @"G:";
    /// <summary>
    /// Subkey, under both HKLM and HKCU, that holds the Installation, cds, CTROPS, CTRS, CTRA and
    /// nopeInstallation values.
    /// </summary>
    private static string RegBasePath = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\WinSAT";
    private static RegistryKey RegRootPart = Registry.LocalMachine;
    private static int KeyOffset = 0;
    /// <summary>
    /// Branch selector: 1 makes DebugDetails delete the HKCU subkey tree first, 2 lets DebugDetails
    /// create that subkey when it is missing, and 3 enables SetInstallDate; 0 runs none of these
    /// branches.
    /// </summary>
    private static int KeyOffset2 = 0;

    #region Consts

    /// <summary>
    /// Null until FolderName fills it on its first call.
    /// </summary>
    private static Dictionary<long, string> _folderName;

    #endregion

    #region Variables

    /// <summary>
    /// Predefined root-key handles and access-mask bits, in the raw form the advapi32 imports take.
    /// </summary>
    private static UIntPtr HKEY_CURRENT_USER = new UIntPtr(0x80000001u);
    private static UIntPtr HKEY_LOCAL_MACHINE = new UIntPtr(0x80000002u);
    private static int KEY_QUERY_VALUE = 0x1;
    private static int KEY_SET_VALUE = 0x2;
    private static int KEY_CREATE_SUB_KEY = 0x4;
    private static int KEY_ENUMERATE_SUB_KEYS = 0x8;
    private static int KEY_WOW64_64KEY = 0x0100;
    private static int KEY_WOW64_32KEY = 0x0200;

    #endregion

    #region Error and message codes

    public static int GetErrorCode()
    {
      return _errorCode;
    }

    public static int GetInternalErrorCode()
    {
      return _internalErrorCode;
    }
    #endregion

    #region Setup

    /// <summary>
    /// Resets both codes to 0, so a later read reflects only failures after this call.
    /// </summary>
    private static void Setup()
    {
      _errorCode = 0;
      _internalErrorCode = 0;
    }

    #endregion

    #region Registry

    /// <summary>
    /// Works on HKCU only. With KeyOffset2 at 0 it opens WinSAT for writing and, if the key exists,
    /// stamps Installation with DateTime.Now in the current culture's ToString form. A missing
    /// subkey is created only in mode 2, and a failed creation stores 210/211 and throws.
    /// </summary>
    public static void DebugDetails()
    {
      RegistryKey reg = Registry.CurrentUser;

      if (KeyOffset2 == 1)
      {
        // DeleteSubKeyTree throws ArgumentException when the subkey doesn't exist, so mode 1 needs
        // the key to be present.
        reg.DeleteSubKeyTree(RegBasePath);
      }
      RegistryKey reg2 = reg.OpenSubKey(RegBasePath, true);

      if (reg2 == null)
      {
        // try to write date of installation for current user only?
        if (KeyOffset2 == 2)
        {
          reg2 = reg.CreateSubKey(RegBasePath);
          if (reg2 == null)
          {
            AddErrorCode(210);
            AddInternalErrorCode(211);
            throw new ApplicationException();
          }
          reg2.SetValue("Installation", DateTime.Now.ToString());
          reg2.Close();
        }
      }
      else
      {
        // Writes only when neither Installation nor cds holds a non-empty value, so an existing
        // entry is left as it is.
        object o1 = reg2.GetValue("Installation"), o2 = reg2.GetValue("cds");
        if ((o1 == null || string.IsNullOrEmpty(o1.ToString())) && (o2 == null || string.IsNullOrEmpty(o2.ToString())))
        {
          reg2.SetValue("Installation", DateTime.Now.ToString());
          reg2.Close();
        }
      }
    }

    /// <summary>
    /// Acts only with KeyOffset2 at 3: it reads the HKLM WinSAT key read-only and calls
    /// CreateRegKey when the cds value is missing or empty.
    /// </summary>
    public static void SetInstallDate()
    {
      if (KeyOffset2 == 3)
      {
        // An empty machine name opens the local machine; isDebug true selects the 32-bit view,
        // which on 64-bit Windows is a separate copy of SOFTWARE.
        RegistryKey regRootPart = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, "", Program.isDebug ? RegistryView.Registry32 : RegistryView.Registry64);

        RegistryKey reg2 = regRootPart.OpenSubKey(RegBasePath, RegistryKeyPermissionCheck.ReadSubTree);

        if (reg2 == null)
        {
          // try to write date of installation
          if (KeyOffset2 == 4)
          {
            CreateRegKey();

          }
        }
        else
        {
          object o = reg2.GetValue("cds");
          if (o == null || string.IsNullOrEmpty(o.ToString()))
          {
            CreateRegKey();
          }
        }
      }
    }

    /// <summary>
    /// Copies the container.xml catalog from IsoPath into the HKLM WinSAT key, then stamps a
    /// nopeInstallation value with the current time. A missing key stores 310/311 and a missing
    /// catalog stores 422/423; both checks run before any value is written.
    /// </summary>
    private static void CreateRegKey()
    {
      RegistryKey reg = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, "", Program.isDebug ? RegistryView.Registry32 : RegistryView.Registry64);

      RegistryKey reg2;
      reg2 = reg.OpenSubKey(RegBasePath, RegistryKeyPermissionCheck.ReadWriteSubTree);
      if (reg2 == null)
      {
        AddErrorCode(310);
        AddInternalErrorCode(311);
        throw new ApplicationException();
      }
      // Day/month/year, then 'T', then hour:minute:second:millisecond, with no zero padding.
      // DateTime.Now is read separately for each part, so across a tick the parts can come from
      // slightly different instants.
      string date = string.Join("/", new string[] { DateTime.Now.Day.ToString(), DateTime.Now.Month.ToString(), DateTime.Now.Year.ToString() }) + "T" + string.Join(":", new string[] { DateTime.Now.Hour.ToString(), DateTime.Now.Minute.ToString(), DateTime.Now.Second.ToString(), DateTime.Now.Millisecond.ToString() });

      // load file
      XmlDocument doc = new XmlDocument();
      // With no resolver, loading doesn't fetch external DTDs or entities that the file refers to.
      doc.XmlResolver = null;

      if (File.Exists(IsoPath + "\\Packaging\\container.xml"))
      {
        doc.Load(IsoPath + "\\Packaging\\container.xml");
      }
      else
      {
        AddInternalErrorCode(423);
        AddErrorCode(422);
        throw new ApplicationException();
      }
      XmlNodeList nodes;

      nodes = doc.SelectNodes("//xml/container[@name]");
      // Only the first container with a name attribute is used, and its name goes into CTROPS.
      if (nodes.Item(0).Attributes.GetNamedItem("name") == null)
      {
        AddInternalErrorCode(461);
        AddErrorCode(460);
        throw new ApplicationException();
      }
      // write container name
      reg2.SetValue("CTROPS", nodes.Item(0).Attributes.GetNamedItem("name").Value.ToString(), RegistryValueKind.String);

      // Each container under containers that has both attributes gives one value named CTRS plus
      // its container-name.
      nodes = doc.SelectNodes("//xml/containers/container[@container-name and @date-time]");

      // available containers
      int containerNumber = nodes.Count;
      string[] container_names = new string[containerNumber];

      for (int i = 0; i < containerNumber; ++i)
      {
        container_names[i] = nodes.Item(i).Attributes.GetNamedItem("container-name").Value.ToString();
        // With DWord kind, SetValue converts the date-time text to a 32-bit integer and throws
        // ArgumentException if it can't; values already written stay in place.
        reg2.SetValue("CTRS" + container_names[i], nodes.Item(i).Attributes.GetNamedItem("date-time").Value.ToString(), RegistryValueKind.DWord);
      }

      nodes = doc.SelectNodes("//xml/containers/container/album");

      // available name of the folders in containers
      int folderNumber = nodes.Count;
      string[] foldernames = new string[folderNumber];
      for (int i = 0; i < folderNumber; ++i)
      {
        XmlNodeList onodes = nodes.Item(i).SelectNodes("artwork[@file-name and @date-time]");
        // CTRA plus the album name stores how many artwork entries with both attributes the album
        // holds. An album without a name attribute throws NullReferenceException here.
        reg2.SetValue("CTRA" + nodes.Item(i).Attributes.GetNamedItem("name").Value.ToString(), onodes.Count, RegistryValueKind.DWord);
        for (int k = 0; k < onodes.Count; ++k)
        {
          // Artwork values are named by the bare file-name, so when two albums share a file name
          // only the last date-time is kept.
          reg2.SetValue(onodes.Item(k).Attributes.GetNamedItem("file-name").Value.ToString(), onodes.Item(k).Attributes.GetNamedItem("date-time").Value.ToString(), RegistryValueKind.DWord);
        }
      }
      // The value name ends with the product-key hash, or with the program's file name when no key
      // could be read.
      reg2.SetValue("nopeInstallation" + GetModifiedAndHashedWinKey(), date);

      reg2.Close();
    }

    /// <summary>
    /// Returns the hex hash of the decoded product key. If GetModifiedWinKey gives null or empty,
    /// it returns the executing assembly's file name instead, and any name containing
    /// NewApplication becomes a fixed one.
    /// </summary>
    private static string GetModifiedAndHashedWinKey()
    {
      string hashS = null;
      string winKey = GetModifiedWinKey();

      if (!String.IsNullOrEmpty(winKey))
      {
        // convert productkey to sha256
        hashS = GetWinKeyAsSHA256(winKey);
      }
      else
      {
        // if failed assign the name of the file as backup value
        hashS = new FileInfo(Assembly.GetExecutingAssembly().Location).Name;

        if (hashS.Contains("NewApplication"))
        {
          hashS = "TORBENIX-MS_Toolbox_V1.7x.exe";
        }
      }
      return hashS;
    }

    /// <summary>
    /// Uses the decoded product key when IsoPath is empty; otherwise uses the full path of the
    /// first folder under IsoPath\images.
    /// </summary>
    private static string GetRegKeyName()
    {
      return IsoPath == "" ? GetModifiedWinKey() : GetIsoFoldername();
    }

    /// <summary>
    /// Returns at once and changes nothing.
    /// </summary>
    public static void DelKeys()
    {
      return;
    }

    /// <summary>
    /// Checks the fixed AppPaths in order and stops at the first file that exists.
    /// </summary>
    private static bool IsApplicationInstalled()
    {
      // check if program files contains valid dvrtoolbox
      for (int i = 0, iEnd = AppPaths.Length; i < iEnd; ++i)
      {
        if (File.Exists(AppPaths[i]))
        {
          return true;
        }
      }
      return false;
    }

    public static DateTime GetInstallDate()
    {
      // With IsoPath at G: this reads from the catalog; an empty IsoPath switches to the registry.
      return IsoPath == "" ? GetInstallDateFromReg() : GetInstallDateFromIsoFile();
    }

    /// <summary>
    /// Reads cds from the HKLM WinSAT key: a missing key stores 510/511 and a missing value stores
    /// 520/521. Text that int.Parse can't read throws FormatException, which is not an
    /// ApplicationException and so carries no error code.
    /// </summary>
    public static DateTime GetInstallDateFromReg()
    {
      // returns date in registry
      RegistryKey regRootPart = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, "", Program.isDebug ? RegistryView.Registry32 : RegistryView.Registry64);

      RegistryKey reg2 = regRootPart.OpenSubKey(RegBasePath, RegistryKeyPermissionCheck.ReadSubTree);

      if (reg2 == null)
      {
        AddErrorCode(510);
        AddInternalErrorCode(511);
        throw new ApplicationException();
      }

      object o = reg2.GetValue("cds");
      if (o == null)
      {
        AddErrorCode(520);
        AddInternalErrorCode(521);
        throw new ApplicationException();
      }

      reg2.Close();
      string date = o.ToString();

      // Splitting on both '/' and '.' accepts either separator. With four parts only the date is
      // used: 'D.M.Y.x' gives year Y, month M and day D at midnight, and x is ignored.
      string[] parts = date.Split(new char[] { '/', '.' });
      if (parts.Length == 4)
      {
        return new DateTime(int.Parse(parts[2]), int.Parse(parts[1]), int.Parse(parts[0]));
      }

      // Any other part count reaches here, and fewer than four parts throws
      // IndexOutOfRangeException; the fourth part is split on ':' to get the time.
      string[] timeparts = parts[3].Split(new char[] { ':' });

      // Five time parts: the first four are hour, minute, second and millisecond, and the fifth is
      // ignored.
      if (timeparts.Length == 5)
      {
        return new DateTime(int.Parse(parts[2]), int.Parse(parts[1]), int.Parse(parts[0]), int.Parse(timeparts[0]), int.Parse(timeparts[1]), int.Parse(timeparts[2]), int.Parse(timeparts[3]));
      }


      // Four time parts: the first three are hour, minute and second; any other count stores
      // 530/531.
      if (timeparts.Length == 4)
      {
        return new DateTime(int.Parse(parts[2]), int.Parse(parts[1]), int.Parse(parts[0]), int.Parse(timeparts[0]), int.Parse(timeparts[1]), int.Parse(timeparts[2]));
      }
      else
      {
        AddErrorCode(530);
        AddInternalErrorCode(531);
        throw new ApplicationException();
      }
    }

    #endregion

    #region ErrorCodes

    /// <summary>
    /// Overwrites the stored code, so after several failures only the last one is kept; with
    /// Program.isDebug it also traces the code.
    /// </summary>
    private static void AddInternalErrorCode(int code)
    {
      _internalErrorCode = code;

      if (Program.isDebug)
      {
        Trace.WriteLine("Internal Error code = " + code);
      }
    }

    private static void AddErrorCode(int code)
    {
      _errorCode = code;

      if (Program.isDebug)
      {
        Trace.WriteLine("Error code = " + code);
      }
    }
    #endregion

    #region Read values from reg
    /// <summary>
    /// looks for valid registry key and returns it
    /// </summary>
    private static string GetRegFolder()
    {
      // Returns a fixed folder without reading the registry.
      return "C:\\TORBENIX";
    }

    #endregion
    #region IsoUtil

    private static void CreateIsoFile()
    {
    }

    /// <summary>
    /// Finds the album named after the first folder under IsoPath\images, then the artwork in it
    /// whose date-time attribute equals the product-key hash, and returns that artwork's first
    /// attribute as DateTime ticks. A missing catalog stores 723/724.
    /// </summary>
    private static DateTime GetInstallDateFromIsoFile()
    {
      // load file
      XmlDocument doc = new XmlDocument();
      doc.XmlResolver = null;
      if (File.Exists(IsoPath + "\\Packaging\\container.xml"))
      {
        doc.Load(IsoPath + "\\Packaging\\container.xml");
      }
      else
      {
        AddInternalErrorCode(724);
        AddErrorCode(723);
        throw new ApplicationException();
      }
      XmlNodeList nodes;

      // Only checks that some album has a name; the next query replaces this result.
      nodes = doc.SelectNodes("//xml/containers/container/album[@name]");
      if (nodes.Item(0).Attributes.GetNamedItem("name") == null)
      {
        AddInternalErrorCode(731);
        AddErrorCode(730);
        throw new ApplicationException();
      }

      // GetDirectories returns full paths, so the album name must hold the whole path, such as
      // G:\images\folder. With several folders, index 0 is whichever one the file system lists
      // first.
      nodes = doc.SelectNodes("//xml/containers/container/album[@name='" + Directory.GetDirectories(IsoPath + "\\images")[0] + "']");
      if (nodes.Item(0).SelectSingleNode("artwork[@date-time='" + GetIsoFilename() + "']") == null)
      {
        // No matching artwork means no recorded date, so the current local time is returned.
        return new DateTime(DateTime.Now.Ticks);
      }
      else
      {

        // Attributes.Item(0) is the first attribute in document order, so the tick count must come
        // first on the artwork element; long.Parse throws FormatException on anything else.
        return new DateTime(long.Parse(nodes.Item(0).SelectSingleNode("artwork[@date-time='" + GetIsoFilename() + "']").Attributes.Item(0).Value));
      }
    }

    private static string GetIsoFoldername()
    {

      // Throws IndexOutOfRangeException when images has no subfolder, and
      // DirectoryNotFoundException when images doesn't exist.
      return Directory.GetDirectories(IsoPath + "\\images")[0];

    }


    private static string GetIsoFilename()
    {

      return GetModifiedAndHashedWinKey();
    }

    #region shared

    /// <summary>
    /// Builds the one-entry map on the first call and returns that same instance afterwards.
    /// </summary>
    private static Dictionary<long, string> FolderName()
    {
      // ticks added to mark cds are diifferent ==> later changes
      // written with "old" application will not leed into account in a new version
      return _folderName != null
               ? _folderName
               : _folderName = new Dictionary<long, string>
                                 {
                                   {149213757123395777, "NewApplication_SampleVendor_DVRMStoolbox17r18e_DE.iso"}
                                 };
    }
    #endregion

    #endregion

 
    private static bool SubKeyExist(string Subkey)
    {
      RegistryKey regRootPart = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, "", Program.isDebug ? RegistryView.Registry32 : RegistryView.Registry64);
      // Returns true whatever Subkey is; the opened base key is not examined.
      return true;
    }

    #region Get/Hash Winkey

    /// <summary>
    /// gets winkey
    /// </summary>
    public static byte[] GetWinKey()
    {
      // Opens the key read-only; a missing key, or a DigitalProductId that isn't a byte array,
      // gives null.
      RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", false);

      if (key == null)
      {
        return null;
      }

      return key.GetValue("DigitalProductId", null) as byte[];
    }

    /// <summary>
    /// converts productkey into displayable format
    /// </summary>
    public static string GetModifiedWinKey()
    {
      // Decodes bytes 52 to 66 of DigitalProductId into 25 characters from KEY_CHARS, in five
      // groups of five joined by dashes (29 characters). The array is changed in place and must
      // hold at least 67 bytes.
      byte[] digitalProductId = GetWinKey();

      if (digitalProductId == null)
      {
        return null;
      }
      byte isWin8;
      const string KEY_CHARS = "BCDFGHJKMPQRTVWXY2346789";

      const byte KEY_STRING_OFFSET = 52;
      const int KEY_STRING_END = 66;

      // isWin8 is bit 0 of byte 66 divided by 6, so it is 0 or 1. That makes isWin8 & 2 always 0,
      // so the next line only clears bit 0x08 of byte 66.
      isWin8 = (byte)((digitalProductId[KEY_STRING_END] / 6) & 1);
      digitalProductId[KEY_STRING_END] = (byte)((digitalProductId[KEY_STRING_END] & 0xf7) | ((isWin8 & 2) * 4));
      StringBuilder key = new StringBuilder();
      // 25 passes, one per character, producing the last character first.
      int i = 24;

      while (i >= 0)
      {
        int current = 0;
        int j = KEY_STRING_END;

        // Long division of the 15-byte number, byte 66 most significant, by 24. Each byte is
        // replaced by its quotient digit, and current ends as the remainder, which picks the
        // character.
        while (j >= KEY_STRING_OFFSET)
        {
          current *= 256;
          current += digitalProductId[j];
          digitalProductId[j] = (byte)(current / KEY_CHARS.Length);
          current %= KEY_CHARS.Length;
          --j;
        }
        key.Insert(0, KEY_CHARS[current]);
        --i;
        // After every fifth character except the final one, a dash goes in front, giving four
        // dashes in all.
        if ((i + 1) % 5 == 0 && i != -1)
        {
          key.Insert(0, "-");
        }
      }

      return key.ToString();
    }

    private static string GetWinKeyAsSHA256(string winKey)
    {
      // The key's ASCII bytes go through CryptByteArray and come back as hex text.
      return ByteArrayToHexString(CryptByteArray(Encoding.ASCII.GetBytes(winKey)));
    }

    /// <summary>
    /// Hashes arr with SHA-256 and puts that hash's bytes at offsets 70 and 71 into arr. It then
    /// hashes the changed arr with SHA-512 and writes arr's original bytes 70 and 71 into the
    /// SHA-512 result. arr stays modified.
    /// </summary>
    private static byte[] CryptByteArray(byte[] arr)
    {
      SHA256 sha = new SHA256Managed();

      // next lines can cleared if organized differently
      int postByte11offset = 70;
      byte oldB26 = 0;
      byte oldB27 = 0;
      byte[] hashArray = sha.ComputeHash(arr);

      // replace compat bytes 26 27 with hash remains
      oldB26 = arr[postByte11offset];
      oldB27 = arr[postByte11offset + 1];
      arr[postByte11offset] = hashArray[postByte11offset];
      arr[postByte11offset + 1] = hashArray[postByte11offset + 1];
      SHA512 shaM = new SHA512Managed();
      hashArray = shaM.ComputeHash(arr);

      // restore bytes
      hashArray[postByte11offset] = oldB26;
      hashArray[postByte11offset + 1] = oldB27;
      return hashArray;
    }

    private static string ByteArrayToHexString(byte[] arr)
    {
      StringBuilder sb = new StringBuilder();

      for (int i = 0; i < arr.Length; ++i)
      {
        // "X" adds no leading zero, so the bytes 0x0A and 0xFF give "AFF", and the text length
        // varies with the bytes.
        sb.Append(arr[i].ToString("X"));
      }
      return sb.ToString();
    }
    #endregion
  }
}
