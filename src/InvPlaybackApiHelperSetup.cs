namespace InteractiveTutorial
{
	using System.IO;
	using Inventor;
	internal partial class InvPlaybackApiHelper
	{
		private readonly Application _inventorApp;

		/// <summary>
		/// Defines the add-in's two commands, listens for the commands the user runs and prepares
		/// the handlers that OnLoadStep attaches to the tutorial document.
		/// </summary>
		internal InvPlaybackApiHelper(Application inventorApp)
		{
			this._inventorApp = inventorApp;
			this._mWebBrowserDockableInternalName = "InteractiveTutorialWindow";
			this._mTitle = "Interactive Tutorial";
			this._mTutorialDocName = "TutorialStep";
			this._mTargetDirectory = Path.Combine(Path.GetTempPath(), "InteractiveTutorial");

			this.PlayTutorialCmdName = "PlayTutorialCmd";
			this.PlayVideoCmdName = "PlayVideoCmd";
			this.TutorialNameMapItem = "TutorialName";
			this.VideoNameMapItem = "VideoName";
			ControlDefinitions controlDefs = inventorApp.CommandManager.ControlDefinitions;
			controlDefs.AddButtonDefinition(this.PlayTutorialCmdName, this.PlayTutorialCmdName, MClientId);
			controlDefs.AddButtonDefinition(this.PlayVideoCmdName, this.PlayVideoCmdName, MClientId);

			this.MUserInputEvents = inventorApp.CommandManager.UserInputEvents;
			this.MUserInputEvents.OnActivateCommand += this.UserInputEvents_OnActivate;

			// Once the user closes the tutorial document, the next step opens a fresh copy.
			this.MDocumentEventsSinkOnCloseEventDelegate = delegate
			{
				this._mTutorialDocument = null;
				this._mCurrentStepFilePath = null;
			};
			this.MDocumentEventsSinkOnActivateEventDelegate = delegate { this.MWebBrowserDockableWindow.Visible = true; };
			this.MDocumentEventsSinkOnDeactivateEventDelegate = delegate { this.MWebBrowserDockableWindow.Visible = false; };
		}

		internal void WebBrowserNavigate(string sURLAddress)
		{
			this.CreateWebBrowserWindow();
			this.MWebBrowserDockableWindow.Navigate(sURLAddress);
		}
	}
}
