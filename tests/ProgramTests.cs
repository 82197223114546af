using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Activation;
using Core;
using DotNetCheck;
using Microsoft.Win32;
using TORBENIX.Basics;
using Xunit;

namespace TORBENIX.Tests
{
  public class NavigationTests
  {
    [Fact]
    public void PicturesMenuAndBackButtonsSwitchTheViews()
    {
      Preferences.Setup();
      using (MainForm form = new MainForm())
      {
        form.Show();
        Assert.IsType<TORBENIX_Compress.Components.Main>(MainForm.CurrentView);
        UserControl main = MainForm.CurrentView;
        Click(form, "processHD");
        Assert.Same(MainForm.HdPanel, MainForm.CurrentView);
        Assert.False(main.Visible);
        ((Button)MainForm.HdPanel.Controls.Find("backToMain", true)[0]).PerformClick();
        Assert.Same(main, MainForm.CurrentView);
        Click(form, "processSD");
        Assert.Same(MainForm.SdPanel, MainForm.CurrentView);
        Assert.True(MainForm.SdPanel.Visible);
        ((Button)MainForm.SdPanel.Controls.Find("backToMain", true)[0]).PerformClick();
        Assert.Same(main, MainForm.CurrentView);
        MenuStrip menu = (MenuStrip)form.Controls.Find("menuStrip", true)[0];
        ((ToolStripMenuItem)((ToolStripMenuItem)menu.Items[0]).DropDownItems[2]).PerformClick();
        Assert.Same(MainForm.HdPanel, MainForm.CurrentView);
      }
    }

    private static void Click(Control form, string name)
    {
      Control control = form.Controls.Find(name, true)[0];
      typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
    }
  }

  public class LicensingTests : IDisposable
  {
    private readonly byte[] saved;

    public LicensingTests()
    {
      Preferences.Setup();
      saved = File.Exists(Licensing.LicenseFile) ? File.ReadAllBytes(Licensing.LicenseFile) : null;
      File.Delete(Licensing.LicenseFile);
    }

    public void Dispose()
    {
      File.Delete(Licensing.LicenseFile);
      if (saved != null)
        File.WriteAllBytes(Licensing.LicenseFile, saved);
    }

    [Fact]
    public void TheTrialRunsThirtyDaysFromTheFirstStart()
    {
      Licensing.Check();
      Assert.True(File.Exists(Licensing.LicenseFile));
      Assert.Equal(Licensing.LicenseType.Demo, Licensing.Type);
      Assert.Equal(30, Licensing.DaysLeft);
      Licensing.Check();
      Assert.True(Licensing.MayRun);
      using (StartupForm form = new StartupForm())
        Assert.Equal("Trial: 30 of 30 days left", form.Controls.Find("statusLabel", true)[0].Text);
    }

    [Fact]
    public void AnExpiredOrAlteredTrialDoesNotPassStartup()
    {
      Licensing.Check();
      typeof(Licensing).GetField("installDate", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, DateTime.Now.AddDays(-31));
      Licensing.Save();
      Licensing.Check();
      Assert.Equal(Licensing.LicenseType.None, Licensing.Type);
      Assert.Equal(0, Licensing.DaysLeft);
      Assert.False(Licensing.MayRun);
      using (StartupForm form = new StartupForm())
      {
        Assert.StartsWith("The trial has ended", form.Controls.Find("statusLabel", true)[0].Text);
        Assert.False(((Timer)typeof(StartupForm).GetField("timer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Enabled);
      }

      byte[] file = File.ReadAllBytes(Licensing.LicenseFile);
      file[3] ^= 0x40;
      File.WriteAllBytes(Licensing.LicenseFile, file);
      Licensing.Check();
      Assert.Equal(Licensing.LicenseType.Invalid, Licensing.Type);
      Assert.False(Licensing.MayRun);
    }

    [Fact]
    public void KeysThatFailTheChecksAreRefusedWithTheirReason()
    {
      Assert.Equal(Licensing.KeyCheckResult.InvalidLength, Licensing.CheckKey(""));
      Assert.Equal(Licensing.KeyCheckResult.InvalidLength, Licensing.CheckKey("35ABC-DEFGH"));
      Assert.Equal(Licensing.KeyCheckResult.InvalidChar, Licensing.CheckKey("35ABC-DEFGH-IJK!M"));
      Assert.Equal(Licensing.KeyCheckResult.InvalidProduct, Licensing.CheckKey("12ABC-DEFGH-IJKLM"));
      Assert.Equal(Licensing.KeyCheckResult.InvalidGroup, Licensing.CheckKey("35aaa-aaaaa-aaaaa"));
      Assert.Equal("Enter the product key.", ProductKeyForm.Message("-----"));
      Assert.StartsWith("The product key is too short", ProductKeyForm.Message("35ABC-DE-"));
      Assert.StartsWith("The product key is not formed correctly", ProductKeyForm.Message("35AAA-AAAAA-AAAAA"));
      Assert.False(Licensing.Activate("0123-4567-89AB"));
    }
  }

  public class DotNetCheckTests
  {
    private const string CurrentVersion = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";

    [Fact]
    public void CheckReportsTheErrorCodesWhenTheContainerFileIsMissing()
    {
      Assert.Equal("Error code 723, internal error code 724", Program.Check());
      Assert.Equal(723, InstallDateHelper.GetErrorCode());
    }

    [Fact]
    public void WindowsKeyAndInstallationDateInTheRegistry()
    {
      byte[] productId = new byte[164];
      productId[52] = 1;
      using (RegistryKey key = Registry.LocalMachine.CreateSubKey(CurrentVersion))
        key.SetValue("DigitalProductId", productId, RegistryValueKind.Binary);
      try
      {
        Assert.Equal("BBBBB-BBBBB-BBBBB-BBBBB-BBBBC", InstallDateHelper.GetModifiedWinKey());
      }
      finally
      {
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(CurrentVersion))
          key.DeleteValue("DigitalProductId");
      }
      Assert.Null(InstallDateHelper.GetModifiedWinKey());

      Registry.CurrentUser.CreateSubKey(CurrentVersion + @"\WinSAT").Close();
      try
      {
        InstallDateHelper.DebugDetails();
        using (RegistryKey key = Registry.CurrentUser.OpenSubKey(CurrentVersion + @"\WinSAT"))
        {
          string written = (string)key.GetValue("Installation");
          Assert.True(DateTime.Now - DateTime.Parse(written) < TimeSpan.FromMinutes(1));
        }
      }
      finally
      {
        Registry.CurrentUser.DeleteSubKeyTree(CurrentVersion + @"\WinSAT");
      }
    }
  }
}
