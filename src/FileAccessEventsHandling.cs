namespace InteractiveTutorial
{
	using System.IO;
	using Inventor;

	/// <summary>
	/// While attached, resolves each file a step references to the file of that name in the step's
	/// source folder, where it exists; otherwise the host resolves it as usual.
	/// </summary>
	internal class FileAccessEventsHandling
	{
		private readonly FileAccessEvents _mFileAccessEvents;
		private string _mSourceDirectory;

		internal FileAccessEventsHandling(Application inventorApp)
		{
			this._mFileAccessEvents = inventorApp.FileAccessEvents;
		}

		internal void Initialize(string sSourceFilePath)
		{
			this._mSourceDirectory = Path.GetDirectoryName(sSourceFilePath);
			this._mFileAccessEvents.OnFileResolution += this.FileAccessEvents_OnFileResolution;
		}

		internal void RemoveHandler()
		{
			this._mFileAccessEvents.OnFileResolution -= this.FileAccessEvents_OnFileResolution;
		}

		private void FileAccessEvents_OnFileResolution(string relativeFileName, out string fullFileName)
		{
			fullFileName = Path.Combine(this._mSourceDirectory, Path.GetFileName(relativeFileName));
			if (!WindowsAPIs.IsFileExist(fullFileName))
			{
				fullFileName = null;
			}
		}
	}
}
