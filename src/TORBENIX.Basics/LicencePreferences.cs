namespace TORBENIX.Basics
{
  /// <summary>
  /// Where the licence keeps its file: the shared application data folder.
  /// </summary>
  public class LicencePreferences : Preferences
  {
    public string LicenceFolder
    {
      get
      {
        return DataFolder;
      }
    }
  }
}
