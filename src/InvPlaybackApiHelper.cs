/*
 * Drives tutorial playback inside Inventor: it opens a floating web-browser dockable window,
 * passes indicator, hotspot and video requests to the application's TutorialsManager, and loads
 * tutorial step files. To load a step, it validates the extension, which records the document
 * type, copies the source into the target directory under a fixed tutorial name, and opens that
 * copy. When the open copy already has the same type, it flushes that copy instead. The open
 * document's close, activate and deactivate events are bound again after every load. Activation of
 * the play-tutorial or play-video command either emits a pending command marker, navigates the
 * browser, or plays a video.
 */
namespace InteractiveTutorial
{
	using System;
	using Inventor;
	internal partial class InvPlaybackApiHelper
	{
		#region Class Constants
		private const string MEventIdentity = "{4d9c80fe-e70f-4c29-b6c7-8a5ac3f40eb2}";
		private const string MClientId = "{4d9c80fe-e70f-4c29-b6c7-8a5ac3f40eb2}";
		#endregion

		#region Class Member Variable

		/// <summary>
		/// Created once by CreateWebBrowserWindow and reused; OnLoadStep only makes it visible
		/// again when a different step replaces the open document.
		/// </summary>
		public WebBrowserDockableWindow MWebBrowserDockableWindow;

		/// <summary>
		/// The command names are compared with commandName in UserInputEvents_OnActivate, and the
		/// matching MapItem names the context entry whose value is used for the tutorial URL or the
		/// video path.
		/// </summary>
		internal string PlayTutorialCmdName;
		internal string TutorialNameMapItem;
		internal string PlayVideoCmdName;
		internal string VideoNameMapItem;


		/// <summary>
		/// One-shot flag: when set, the next UserInputEvents_OnActivate sends the command marker
		/// instead of its normal handling, marks the context handled, and clears the flag.
		/// </summary>
		internal bool BInAddCommandMarker = false;

		/// <summary>
		/// Working copy opened from the target directory, not the source file; null means no step
		/// is open, which makes OnLoadStep copy and open rather than flush or replace.
		/// </summary>
		private _Document _mTutorialDocument;
		/// <summary>
		/// Set by IsValidFiletype from the source extension and read by OnLoadStep to choose the
		/// copy-and-open branch.
		/// </summary>
		private DocumentTypeEnum _mSourceDocType;

		/// <summary>
		/// internal name of the tutorial window
		/// </summary>
		private readonly string _mWebBrowserDockableInternalName;
		private readonly string _mTitle;

		private readonly string _mTutorialDocName;

		/// <summary>
		/// Source path of the last loaded step; loading the same path again skips copying and only
		/// binds the document events again.
		/// </summary>
		private string _mCurrentStepFilePath;

		/// <summary>
		/// Directory that receives the working copies; OnLoadStep creates it when it does not
		/// exist.
		/// </summary>
		private readonly string _mTargetDirectory;

		#region Event Delegates
		/// <summary>
		/// Delegates are kept as fields so the same instances can be removed from MDocEvents before
		/// the document is flushed, replaced or closed.
		/// </summary>
		internal DocumentEventsSink_OnCloseEventHandler MDocumentEventsSinkOnCloseEventDelegate;

		internal DocumentEventsSink_OnDeactivateEventHandler MDocumentEventsSinkOnDeactivateEventDelegate;

		internal DocumentEventsSink_OnActivateEventHandler MDocumentEventsSinkOnActivateEventDelegate;
		#endregion
		#region Event Objects
		/// <summary>
		/// Events of the current working copy, reassigned after each load because a flush or reopen
		/// may change the document.
		/// </summary>
		internal DocumentEvents MDocEvents;
		internal UserInputEvents MUserInputEvents;
		private DockableWindowsEvents _inventorDockableWindowEvents;
		#endregion

		#endregion

		#region Class Constructors
		~InvPlaybackApiHelper()
		{
			MWebBrowserDockableWindow = null;
		}

		#endregion

		#region Class Methods
		/// <summary>
		/// Creates the browser window only when none exists yet, floating with a title bar, then
		/// shows it on every call. When creation fails, a message box reports it and nothing is
		/// thrown; the dockable-windows event object is cached on each call.
		/// </summary>
		internal void CreateWebBrowserWindow()
		{
			if (MWebBrowserDockableWindow == null)
			{
				DockableWindows winMgr = _inventorApp.UserInterfaceManager.DockableWindows;
				if (!ReferenceEquals(winMgr, null))
				{
					MWebBrowserDockableWindow = winMgr.AddWithWebBrowser(MClientId, _mWebBrowserDockableInternalName, _mTitle);
					MWebBrowserDockableWindow.Visible = true;
					MWebBrowserDockableWindow.DockingState = DockingStateEnum.kFloat;
					MWebBrowserDockableWindow.Title = _mTitle;
					MWebBrowserDockableWindow.ShowTitleBar = true;
				}
			}
			if (MWebBrowserDockableWindow != null)
			{
				MWebBrowserDockableWindow.Visible = true;
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("The WebBrowserDockableWindow has not been created successfully!");
			}
			if (!ReferenceEquals(_inventorApp, null))
			{
				UserInterfaceManager uiManager = _inventorApp.UserInterfaceManager;
				DockableWindows uiWindows = uiManager.DockableWindows;
				_inventorDockableWindowEvents = uiWindows.Events;
			}
		}

		/// <summary>
		/// Each of these wrappers does nothing when _inventorApp is null and lets any exception
		/// from TutorialsManager reach the caller unchanged.
		/// </summary>
		public void ShowTutorialCommandIndicator(string sCmdIndicator)
		{
			try
			{
				if (_inventorApp != null)
					_inventorApp.TutorialsManager.ShowTutorialCommandIndicator(sCmdIndicator);
			}
			catch
			{
				throw;
			}
		}

		public void ClearTutorialCommandIndicator()
		{
			try
			{
				if (_inventorApp != null)
					_inventorApp.TutorialsManager.ClearTutorialCommandIndicator();
			}
			catch
			{
				throw;
			}
		}

		public void ShowTutorialHotspot(string sSceneIndicator)
		{
			try
			{
				if (_inventorApp != null)
					_inventorApp.TutorialsManager.ShowTutorialHotspot(sSceneIndicator);
			}
			catch
			{
				throw;
			}
		}

		public void ClearTutorialHotspot()
		{
			try
			{
				if (_inventorApp != null)
					_inventorApp.TutorialsManager.ClearTutorialHotspot();
			}
			catch
			{
				throw;
			}
		}

		public void ShowModelBrowserIndicator(string sBrowserIndicator)
		{
			try
			{
				if (_inventorApp != null)
                    _inventorApp.TutorialsManager.ShowTutorialBrowserIndicator(sBrowserIndicator);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// sVideoPath is passed as is; UserInputEvents_OnActivate builds it from the document store
		/// path and the language path.
		/// </summary>
		public void PlayVideo(string sVideoPath)
		{
			try
			{
				if (_inventorApp != null)
                    _inventorApp.TutorialsManager.PlayVideo(sVideoPath);
			}
			catch
			{
				throw;
			}
		}
		#endregion
		/// <summary>
		/// Entry point for a step: a path the existence check rejects is ignored silently, an
		/// unsupported extension shows a warning and loads nothing, and any exception while loading
		/// is reported with the ErrorOpeningFile resource text instead of propagating.
		/// </summary>
		public void LoadStep(string sSourceFilePath)
		{
			try
			{
				if (!WindowsAPIs.IsFileExist(sSourceFilePath))
				{
					return;
				}

				// IsValidFiletype must run first because it sets _mSourceDocType, which OnLoadStep
				// uses to pick its branch.
				if (IsValidFiletype(ref sSourceFilePath))
				{
					OnLoadStep(ref sSourceFilePath);
				}
			}
			catch (Exception)
			{
				System.Windows.Forms.MessageBox.Show(Properties.TutorialAddinResources.ErrorOpeningFile);
			}
		}

		/// <summary>
		/// Copies the assembly into the target directory as _mTutorialDocName.iam, overwriting an
		/// earlier copy, and opens it visibly with the Default design view representation.
		/// </summary>
		private void OpenAssemblyStepFile(string sSourceFilePath)
		{
			// With target C:\Work and tutorial name Tutorial, the copy is C:\Work\Tutorial.iam
			// whatever the source file was called.
			string dest_file_path = _mTargetDirectory + "\\" + this._mTutorialDocName + ".iam";
			if (WindowsAPIs.IsFileExist(dest_file_path))
			{
				// The existing copy's attributes are reset to Normal before the overwrite and the
				// new copy's afterwards, so the working file ends with Normal attributes whatever
				// the source carried.
				WindowsAPIs.SetFileAttributes(dest_file_path, System.IO.FileAttributes.Normal);
			}
			WindowsAPIs.CopyFile(sSourceFilePath, dest_file_path, true);
			WindowsAPIs.SetFileAttributes(dest_file_path, System.IO.FileAttributes.Normal);

			NameValueMap nvMap = _inventorApp.TransientObjects.CreateNameValueMap();
			nvMap.Add("DesignViewRepresentation", "Default");
			try
			{
				this._mTutorialDocument = _inventorApp.Documents.OpenWithOptions(dest_file_path, nvMap, true);
			}
			catch (Exception)
			{
				// If opening with the representation option throws, the same file is opened again
				// without options.
				this._mTutorialDocument = _inventorApp.Documents.Open(dest_file_path, true);
			}
		}

		/// <summary>
		/// Opens the first step, or for a new source path either flushes the open copy in place or
		/// closes it and opens a fresh copy; when the same path is loaded again, neither happens.
		/// </summary>
		private void OnLoadStep(ref string sSourceFilePath)
		{
			if (this._inventorApp != null)
			{
				// The file-access handler stays attached only while this method runs and is
				// removed at the end, also when the step fails.
				FileAccessEventsHandling fileAccessHandler = new FileAccessEventsHandling(this._inventorApp);
				fileAccessHandler.Initialize(sSourceFilePath);

				// MRU is off while the working copies open so they do not land in the recent-files
				// list; it is switched back on afterwards, also when the step fails.
				this._inventorApp.MRUEnabled = false;

				try
				{
					if (!WindowsAPIs.IsDirectoryExist(_mTargetDirectory))
					{
						WindowsAPIs.CreateDirectory(_mTargetDirectory);
					}

					// With no document yet, the source is copied and opened by type: parts always
					// take .ipt and assemblies .iam, while drawings, presentations and design
					// elements keep the source extension, so a .dwg source gives
					// _mTutorialDocName.dwg.
					if (this._mTutorialDocument == null)
					{
						if (_mSourceDocType == DocumentTypeEnum.kPartDocumentObject)
						{
							string dest_path = _mTargetDirectory + "\\" + this._mTutorialDocName + ".ipt";
							if (WindowsAPIs.IsFileExist(dest_path))
							{
								WindowsAPIs.SetFileAttributes(dest_path, System.IO.FileAttributes.Normal);
							}
							WindowsAPIs.CopyFile(sSourceFilePath, dest_path, true);
							WindowsAPIs.SetFileAttributes(dest_path, System.IO.FileAttributes.Normal);
							this._mTutorialDocument = this._inventorApp.Documents.Open(dest_path, true);
						}
						else if (_mSourceDocType == DocumentTypeEnum.kAssemblyDocumentObject)
						{
							OpenAssemblyStepFile(sSourceFilePath);
						}
						else if (_mSourceDocType == DocumentTypeEnum.kDrawingDocumentObject)
						{
							string extension = System.IO.Path.GetExtension(sSourceFilePath);
							string dest_path = _mTargetDirectory + "\\" + this._mTutorialDocName + extension;
							if (WindowsAPIs.IsFileExist(dest_path))
							{
								WindowsAPIs.SetFileAttributes(dest_path, System.IO.FileAttributes.Normal);
							}
							WindowsAPIs.CopyFile(sSourceFilePath, dest_path, true);
							WindowsAPIs.SetFileAttributes(dest_path, System.IO.FileAttributes.Normal);
							this._mTutorialDocument = this._inventorApp.Documents.Open(dest_path, true);
						}
						else if (_mSourceDocType == DocumentTypeEnum.kPresentationDocumentObject || _mSourceDocType == DocumentTypeEnum.kDesignElementDocumentObject)
						{
							string dest_path = _mTargetDirectory + "\\" + this._mTutorialDocName + System.IO.Path.GetExtension(sSourceFilePath);
							if (WindowsAPIs.IsFileExist(dest_path))
							{
								WindowsAPIs.SetFileAttributes(dest_path, System.IO.FileAttributes.Normal);
							}
							WindowsAPIs.CopyFile(sSourceFilePath, dest_path, true);
							WindowsAPIs.SetFileAttributes(dest_path, System.IO.FileAttributes.Normal);
							this._mTutorialDocument = this._inventorApp.Documents.Open(dest_path, true);
						}
					}
					else if (sSourceFilePath != this._mCurrentStepFilePath)
					{
						// The handlers are removed before the flush or close so the outgoing
						// document no longer reports to them; they are added again after the
						// branch.
						this.MDocEvents.OnActivate -= this.MDocumentEventsSinkOnActivateEventDelegate;
						this.MDocEvents.OnDeactivate -= this.MDocumentEventsSinkOnDeactivateEventDelegate;
						this.MDocEvents.OnClose -= this.MDocumentEventsSinkOnCloseEventDelegate;

						// For the same type and not a drawing, TutorialsManager.FlushDocument
						// updates the open copy through the ref field. A type change, or any
						// drawing, closes the copy and repeats the first-load copy-and-open steps;
						// for example, an .ipt step after an .iam step closes the assembly and
						// opens the part.
						if (_mSourceDocType == ((Document)_mTutorialDocument).DocumentType && 
							_mSourceDocType != DocumentTypeEnum.kDrawingDocumentObject)
						{
							FlushTutorialDocument(sSourceFilePath);
						}
						else if (_mSourceDocType != DocumentTypeEnum.kUnknownDocumentObject)
						{
							this.CloseTutorialDocument();

							if (_mSourceDocType == DocumentTypeEnum.kPartDocumentObject)
							{
								string dest_path = _mTargetDirectory + "\\" + this._mTutorialDocName + ".ipt";
								if (WindowsAPIs.IsFileExist(dest_path))
								{
									WindowsAPIs.SetFileAttributes(dest_path, System.IO.FileAttributes.Normal);
								}
								WindowsAPIs.CopyFile(sSourceFilePath, dest_path, true);
								WindowsAPIs.SetFileAttributes(dest_path, System.IO.FileAttributes.Normal);

								this._mTutorialDocument = this._inventorApp.Documents.Open(dest_path, true);
							}
							else if (_mSourceDocType == DocumentTypeEnum.kAssemblyDocumentObject)
							{
								this.OpenAssemblyStepFile(sSourceFilePath);
							}
							else if (_mSourceDocType == DocumentTypeEnum.kDrawingDocumentObject)
							{
								string extension = System.IO.Path.GetExtension(sSourceFilePath);
								string dest_path = _mTargetDirectory + "\\" + this._mTutorialDocName + extension;
								if (WindowsAPIs.IsFileExist(dest_path))
								{
									WindowsAPIs.SetFileAttributes(dest_path, System.IO.FileAttributes.Normal);
								}
								WindowsAPIs.CopyFile(sSourceFilePath, dest_path, true);
								WindowsAPIs.SetFileAttributes(dest_path, System.IO.FileAttributes.Normal);

								this._mTutorialDocument = this._inventorApp.Documents.Open(dest_path, true);
							}
							else if (_mSourceDocType == DocumentTypeEnum.kPresentationDocumentObject || _mSourceDocType == DocumentTypeEnum.kDesignElementDocumentObject)
							{
								string dest_path = _mTargetDirectory + "\\" + this._mTutorialDocName + System.IO.Path.GetExtension(sSourceFilePath);
								if (WindowsAPIs.IsFileExist(dest_path))
								{
									WindowsAPIs.SetFileAttributes(dest_path, System.IO.FileAttributes.Normal);
								}
								WindowsAPIs.CopyFile(sSourceFilePath, dest_path, true);
								WindowsAPIs.SetFileAttributes(dest_path, System.IO.FileAttributes.Normal);

								this._mTutorialDocument = this._inventorApp.Documents.Open(dest_path, true);
							}
						}

						if (MWebBrowserDockableWindow != null)
						{
							MWebBrowserDockableWindow.Visible = true;
						}
					}

					// Recorded after the branch so the next call can tell whether its path is new.
					this._mCurrentStepFilePath = sSourceFilePath;

					if (this._mTutorialDocument != null)
					{
						// Events are taken from whichever document is now open, since the flush may
						// have replaced _mTutorialDocument; detached first, so the same step loaded
						// again does not attach them twice.
						this.MDocEvents = ((Document)this._mTutorialDocument).DocumentEvents;
						this.MDocEvents.OnClose -= this.MDocumentEventsSinkOnCloseEventDelegate;
						this.MDocEvents.OnActivate -= this.MDocumentEventsSinkOnActivateEventDelegate;
						this.MDocEvents.OnDeactivate -= this.MDocumentEventsSinkOnDeactivateEventDelegate;
						this.MDocEvents.OnClose += this.MDocumentEventsSinkOnCloseEventDelegate;
						this.MDocEvents.OnActivate += this.MDocumentEventsSinkOnActivateEventDelegate;
						this.MDocEvents.OnDeactivate += this.MDocumentEventsSinkOnDeactivateEventDelegate;
					}
				}
				finally
				{
					this._inventorApp.MRUEnabled = true;
					fileAccessHandler.RemoveHandler();
				}
			}
		}

		/// <summary>
		/// Maps the extension to a document type by exact, case-sensitive comparison: .ipt part,
		/// .iam assembly, .idw and .dwg drawing, .ipn presentation, .ide design element. A path
		/// with no extension returns false with no message; any other extension, including .IPT in
		/// capitals, shows a warning and returns false, leaving _mSourceDocType unchanged.
		/// </summary>
		private bool IsValidFiletype(ref string sSourceFilePath)
		{
			bool ret = false;
			string extension = System.IO.Path.GetExtension(sSourceFilePath);
			if (extension.Length > 0)
			{
				if (extension == ".ipt")
				{
					this._mSourceDocType = DocumentTypeEnum.kPartDocumentObject;
					ret = true;
				}
				else if (extension == ".iam")
				{
					this._mSourceDocType = DocumentTypeEnum.kAssemblyDocumentObject;
					ret = true;
				}
				else if (extension == ".idw")
				{
					this._mSourceDocType = DocumentTypeEnum.kDrawingDocumentObject;
					ret = true;
				}
				else if (extension == ".dwg")
				{
					this._mSourceDocType = DocumentTypeEnum.kDrawingDocumentObject;
					ret = true;
				}
				else if (extension == ".ipn")
				{
					this._mSourceDocType = DocumentTypeEnum.kPresentationDocumentObject;
					ret = true;
				}
				else if (extension == ".ide")
				{
					this._mSourceDocType = DocumentTypeEnum.kDesignElementDocumentObject;
					ret = true;
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("Warning: Now the file type is not supported!");
				}
			}

			return ret;
		}

		/// <summary>
		/// Returns the map's value for name as a string, or an empty string when the map is empty,
		/// the name is null or empty, the lookup throws, or the value is null or converts to an
		/// empty string; callers therefore test Length rather than null.
		/// </summary>
		private string GetContextItem(NameValueMap context, string name)
		{
			string ret = "";
			if (context.Count > 0 && !ReferenceEquals(name, null) && name.Length > 0)
			{
				try
				{
					object oValue = context.Value[name];
					if (!ReferenceEquals(oValue, null))
					{
						string sValue = oValue.ToString();
						if (sValue.Length > 0)
						{
							ret = sValue;
						}
					}
				}
				catch
				{ }
			}
			return ret;
		}

		/// <summary>
		/// A pending command marker consumes the activation; otherwise only PlayTutorialCmdName and
		/// PlayVideoCmdName are acted on, and any other command returns untouched.
		/// </summary>
		public void UserInputEvents_OnActivate(string commandName, NameValueMap context)
		{
			try
			{
				// The Wrapper context entry, when present, names the control definition to check;
				// otherwise the command name itself is used.
				string wrapper = GetContextItem(context, "Wrapper");
				if (wrapper.Length <= 0)
				{
					wrapper = commandName;
				}

				if (BInAddCommandMarker)
				{
					TutorialEventsHandlerObject.SendCommandMarker(wrapper);
					// The context receives HandlingCode set to kEventHandled before the flag is
					// cleared, so each marker request is served by one activation.
					context.Add("HandlingCode", HandlingCodeEnum.kEventHandled);
					BInAddCommandMarker = false;
					return;
				}

				// Bring up the panel for PlayTutorialCmd command or PlayVideoCmd command
				string sNameValueMapItem = null;
				if (commandName == PlayTutorialCmdName)
				{
					sNameValueMapItem = TutorialNameMapItem;
				}
				else if (commandName == PlayVideoCmdName)
				{
					sNameValueMapItem = VideoNameMapItem;
				}
				else
				{
					return;
				}

				// Check if the source command is come from the Interactive Tutorial Addin
				ControlDefinition oClDef = _inventorApp.CommandManager.ControlDefinitions[wrapper];
				if (oClDef == null)
					return;

				// Only control definitions whose ClientId equals the uppercase form of MClientId
				// are handled; the string comparison is case-sensitive, so a lowercase ClientId
				// does not match.
				if (oClDef.ClientId == MClientId.ToUpper() && context.Count > 0)
				{
					string itemValue = GetContextItem(context, sNameValueMapItem);
					if (itemValue.Length > 0)
					{
                        if (commandName == PlayTutorialCmdName)
                        {
                            // For the Play Tutorial use case: Navigate the Tutorial Web Browser

                            bool bSelectFirstTopic = false;
                            // The URL is the base from GetTutorialURL for engine#/play/ without
                            // selecting a first topic, then a slash and the context item; base B
                            // and item 42 give B/42.
                            string sURLAddress = InteractiveTutorialServer.Instance.TEEventsHandler.TutorialsApiHelper.GetTutorialURL(@"engine#/play/", bSelectFirstTopic) + "/" + itemValue;
                            InteractiveTutorialServer.Instance.TEEventsHandler.PlaybackApiHelper.WebBrowserNavigate(sURLAddress);
                        }
                        else if (commandName == PlayVideoCmdName)
                        {
                            // For the Play Video use case: Play video in Inventor UI Session
                            // Play the video use PlayVideoAPI method rather than navigate in the in-canvas Tutorial Web Browser

                            string sDocStorePath = InteractiveTutorialServer.Instance.TEEventsHandler.TutorialsApiHelper.GetPlugInDocStorePath();
                            // The language path follows a backslash, while the item value is
                            // appended directly: store D:\Store, language path enu and item \v.mp4
                            // give D:\Store\enu\v.mp4.
                            sDocStorePath += @"\" + InteractiveTutorialServer.Instance.TEEventsHandler.TutorialsApiHelper.GetProductVersionLangPath();
                            sDocStorePath += itemValue;
                            PlayVideo(sDocStorePath);
                        }
                    }
				}
			}
			catch (Exception ex)
			{
				// Any failure, including the control definition lookup, is shown in a message box
				// and not rethrown.
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}

        /// <summary>
        /// The field is passed by ref so FlushDocument can replace the document reference;
        /// OnLoadStep therefore reads DocumentEvents from the field afterwards.
        /// </summary>
        private void FlushTutorialDocument(string sSourceFilePath)
        {
            _inventorApp.TutorialsManager.FlushDocument(sSourceFilePath, ref _mTutorialDocument);
        }

		/// <summary>
		/// Handlers are removed before Close(true), which closes without saving, so the add-in's
		/// own close does not reach its OnClose handler. The field is cleared only when Close
		/// succeeds, and errors are shown rather than thrown.
		/// </summary>
		public void CloseTutorialDocument()
		{
			try
			{
				if (!ReferenceEquals(this.TutorialDocument, null))
				{
					this.MDocEvents.OnActivate -= this.MDocumentEventsSinkOnActivateEventDelegate;
					this.MDocEvents.OnDeactivate -= this.MDocumentEventsSinkOnDeactivateEventDelegate;
					this.MDocEvents.OnClose -= this.MDocumentEventsSinkOnCloseEventDelegate;

					((Document)this.TutorialDocument).Close(true);
					this._mTutorialDocument = null;
				}
			}
			catch (Exception e)
			{
				System.Windows.Forms.MessageBox.Show(e.Message);
			}
		}

		/// <summary>
		/// The setter assigns the working copy directly; OnLoadStep then treats it as the open step
		/// document.
		/// </summary>
		public _Document TutorialDocument
		{
			get
			{
				return this._mTutorialDocument;
			}
			set
			{
				this._mTutorialDocument = value;
			}
		}

		internal TutorialEventsHandler TutorialEventsHandlerObject
		{
			get;
			set;
		}
	}
}
