namespace InteractiveTutorial
{
	using Inventor;

	/// <summary>
	/// The add-in server the host loads: Activate opens the link to the tutorial engine and creates
	/// the tutorial pane, Deactivate undoes it.
	/// </summary>
	public class InteractiveTutorialServer : ApplicationAddInServer
	{
		internal static InteractiveTutorialServer Instance { get; private set; }

		internal TutorialEventsHandler TEEventsHandler { get; private set; }

		public void Activate(ApplicationAddInSite addInSiteObject, bool firstTime)
		{
			Instance = this;
			this.TEEventsHandler = new TutorialEventsHandler(addInSiteObject.Application);
			this.TEEventsHandler.PlaybackApiHelper.CreateWebBrowserWindow();
		}

		public void Deactivate()
		{
			InvPlaybackApiHelper helper = this.TEEventsHandler.PlaybackApiHelper;
			helper.CloseTutorialDocument();
			helper.MUserInputEvents.OnActivateCommand -= helper.UserInputEvents_OnActivate;
			this.TEEventsHandler.Close();
			this.TEEventsHandler = null;
			Instance = null;
		}
	}
}
