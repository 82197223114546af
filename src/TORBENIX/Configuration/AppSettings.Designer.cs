namespace Configuration
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
	internal sealed class AppSettings : global::System.Configuration.ApplicationSettingsBase
	{
		private static AppSettings defaultInstance;

		public AppSettings()
		{
		}

		static AppSettings()
		{
		}
	}
}
