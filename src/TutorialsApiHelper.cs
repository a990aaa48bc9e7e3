namespace InteractiveTutorial
{
	using System.IO;
	using Inventor;

	/// <summary>
	/// Addresses of the tutorial engine's local web server (LWS), read from LwsPortsConfig.json beside
	/// the add-in's DLL.
	/// </summary>
	internal class TutorialsApiHelper
	{
		internal readonly LwsPortsConfig MPortsConfig;

		private readonly Application _mInventorApp;

		internal TutorialsApiHelper(Application inventorApp)
		{
			this._mInventorApp = inventorApp;
			// CodeBase, not Location: a host may load a shadow copy that has no settings beside it.
			string sDllPath = new System.Uri(typeof(TutorialsApiHelper).Assembly.CodeBase).LocalPath;
			string sConfigPath = Path.Combine(Path.GetDirectoryName(sDllPath), "LwsPortsConfig.json");
			this.MPortsConfig = JsonParser.Parse<LwsPortsConfig>(File.ReadAllText(sConfigPath));
		}

		/// <summary>
		/// The page on the LWS, without its trailing "/".
		/// </summary>
		internal string GetTutorialURL(string sPage, bool bSelectFirstTopic)
		{
			string sURLAddress = "http://localhost:" + this.MPortsConfig.HttpPort + "/" + sPage.TrimEnd('/');
			return bSelectFirstTopic ? sURLAddress + "?selectFirstTopic=true" : sURLAddress;
		}

		internal string GetPlugInDocStorePath()
		{
			return this.MPortsConfig.ServerPath;
		}

		internal string GetProductVersionLangPath()
		{
			return this._mInventorApp.MajorVersion + "\\" + this._mInventorApp.LanguageCode;
		}
	}
}
