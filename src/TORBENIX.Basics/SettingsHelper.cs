using Microsoft.Win32;

namespace TORBENIX.Basics
{
  /// <summary>
  /// The user's settings (Current) and the ones shared on this machine (MachineConfig) are both
  /// kept by the settings class of this assembly.
  /// </summary>
  public static class SettingsHelper
  {
    internal static Properties.Settings Current
    {
      get { return Properties.Settings.Default; }
    }

    internal static Properties.Settings MachineConfig
    {
      get { return Properties.Settings.Default; }
    }
  }

  /// <summary>
  /// Machine-wide values in the registry, under HKLM\SOFTWARE\TORBENIX. A missing value reads as "".
  /// </summary>
  public static class SettingsMachineHelper
  {
    private static RegistryHelper _registry = new RegistryHelper(Registry.LocalMachine, @"SOFTWARE\TORBENIX");

    public static string Get(string name)
    {
      return _registry.Read(name);
    }

    public static bool Set(string name, string value)
    {
      return _registry.Write(name, value);
    }
  }
}
