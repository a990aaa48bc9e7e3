// Stand-in for the CAD host application's API: a plain stand-in, not the CAD system. It holds only
// what the add-in and the example call, prints each thing it is asked to do and keeps it in
// Application.Log. Its events are delegate fields, so the stand-in can raise them itself.
namespace Inventor
{
	using System;
	using System.Collections.Concurrent;
	using System.Collections.Generic;
	using System.IO;

	public enum DocumentTypeEnum
	{
		kUnknownDocumentObject,
		kPartDocumentObject,
		kAssemblyDocumentObject,
		kDrawingDocumentObject,
		kPresentationDocumentObject,
		kDesignElementDocumentObject
	}

	public enum DockingStateEnum
	{
		kFloat = 1
	}

	public enum HandlingCodeEnum
	{
		kEventHandled = 1
	}

	public delegate void DocumentEventsSink_OnCloseEventHandler();
	public delegate void DocumentEventsSink_OnActivateEventHandler();
	public delegate void DocumentEventsSink_OnDeactivateEventHandler();
	public delegate void UserInputEventsSink_OnActivateCommandEventHandler(string commandName, NameValueMap context);
	public delegate void FileAccessEventsSink_OnFileResolutionEventHandler(string relativeFileName, out string fullFileName);

	public class Application
	{
		public readonly ConcurrentQueue<string> Log = new ConcurrentQueue<string>();
		public bool MRUEnabled = true;
		public int MajorVersion = 2027;
		public string LanguageCode = "en-US";

		public Application()
		{
			this.Documents = new Documents(this);
			this.CommandManager = new CommandManager(this);
			this.UserInterfaceManager = new UserInterfaceManager(this);
			this.TutorialsManager = new TutorialsManager(this);
		}

		public Documents Documents { get; }
		public CommandManager CommandManager { get; }
		public UserInterfaceManager UserInterfaceManager { get; }
		public TutorialsManager TutorialsManager { get; }
		public TransientObjects TransientObjects { get; } = new TransientObjects();
		public FileAccessEvents FileAccessEvents { get; } = new FileAccessEvents();

		/// <summary>
		/// Prints what the host was asked to do and keeps it for the reader.
		/// </summary>
		internal void Say(string what)
		{
			Console.WriteLine("host: " + what);
			this.Log.Enqueue(what);
		}
	}

	/// <summary>
	/// What the host hands an add-in when it loads it.
	/// </summary>
	public interface ApplicationAddInServer
	{
		void Activate(ApplicationAddInSite addInSiteObject, bool firstTime);
		void Deactivate();
	}

	public class ApplicationAddInSite
	{
		public ApplicationAddInSite(Application application)
		{
			this.Application = application;
		}

		public Application Application { get; }
	}

	public class TransientObjects
	{
		public NameValueMap CreateNameValueMap()
		{
			return new NameValueMap();
		}
	}

	public class NameValueMap
	{
		public readonly Dictionary<string, object> Value = new Dictionary<string, object>();

		public int Count => this.Value.Count;

		public void Add(string name, object value)
		{
			this.Value[name] = value;
		}
	}

	public class CommandManager
	{
		private readonly Application _mApp;

		internal CommandManager(Application app)
		{
			this._mApp = app;
			this.ControlDefinitions = new ControlDefinitions(app);
		}

		public ControlDefinitions ControlDefinitions { get; }
		public UserInputEvents UserInputEvents { get; } = new UserInputEvents();

		/// <summary>
		/// The user runs a command: handlers see it first, and one that sets HandlingCode to
		/// kEventHandled in the context keeps it from running.
		/// </summary>
		public void RunCommand(string commandName, NameValueMap context)
		{
			this.UserInputEvents.OnActivateCommand?.Invoke(commandName, context);
			object handlingCode;
			bool handled = context.Value.TryGetValue("HandlingCode", out handlingCode) && HandlingCodeEnum.kEventHandled.Equals(handlingCode);
			this._mApp.Say((handled ? "handled " : "run ") + commandName);
		}
	}

	public class UserInputEvents
	{
		public UserInputEventsSink_OnActivateCommandEventHandler OnActivateCommand;
	}

	public class ControlDefinitions
	{
		private readonly Application _mApp;
		private readonly Dictionary<string, ControlDefinition> _mDefinitions = new Dictionary<string, ControlDefinition>();

		internal ControlDefinitions(Application app)
		{
			this._mApp = app;
		}

		/// <summary>
		/// Null for a name that no definition has.
		/// </summary>
		public ControlDefinition this[string internalName]
		{
			// Inventor's ControlDefinitions.Item raises an error for such a name instead of
			// returning null.
			get
			{
				ControlDefinition definition;
				this._mDefinitions.TryGetValue(internalName, out definition);
				return definition;
			}
		}

		public ControlDefinition AddButtonDefinition(string displayName, string internalName, string clientId)
		{
			this._mApp.Say("define " + internalName);
			return this._mDefinitions[internalName] = new ControlDefinition { ClientId = clientId.ToUpper() };
		}
	}

	public class ControlDefinition
	{
		public string ClientId { get; internal set; }
	}

	public class UserInterfaceManager
	{
		internal UserInterfaceManager(Application app)
		{
			this.DockableWindows = new DockableWindows(app);
		}

		public DockableWindows DockableWindows { get; }
	}

	public class DockableWindows
	{
		private readonly Application _mApp;

		internal DockableWindows(Application app)
		{
			this._mApp = app;
		}

		public DockableWindowsEvents Events { get; } = new DockableWindowsEvents();

		public WebBrowserDockableWindow AddWithWebBrowser(string clientId, string internalName, string title)
		{
			this._mApp.Say("pane " + internalName);
			return new WebBrowserDockableWindow(this._mApp);
		}
	}

	public class DockableWindowsEvents
	{
	}

	public class WebBrowserDockableWindow
	{
		private readonly Application _mApp;
		private bool _mVisible;

		internal WebBrowserDockableWindow(Application app)
		{
			this._mApp = app;
		}

		public DockingStateEnum DockingState { get; set; }
		public string Title { get; set; }
		public bool ShowTitleBar { get; set; }

		public bool Visible
		{
			get
			{
				return this._mVisible;
			}
			set
			{
				this._mVisible = value;
				this._mApp.Say(value ? "pane shown" : "pane hidden");
			}
		}

		public void Navigate(string url)
		{
			this._mApp.Say("navigate " + url);
		}
	}

	public class TutorialsManager
	{
		private readonly Application _mApp;

		internal TutorialsManager(Application app)
		{
			this._mApp = app;
		}

		public void ShowTutorialCommandIndicator(string indicator) => this._mApp.Say("command indicator " + indicator);
		public void ClearTutorialCommandIndicator() => this._mApp.Say("clear command indicator");
		public void ShowTutorialHotspot(string hotspot) => this._mApp.Say("hotspot " + hotspot);
		public void ClearTutorialHotspot() => this._mApp.Say("clear hotspot");
		public void ShowTutorialBrowserIndicator(string indicator) => this._mApp.Say("browser indicator " + indicator);
		public void PlayVideo(string videoPath) => this._mApp.Say("video " + videoPath);

		/// <summary>
		/// Loads the new file into the open document, which keeps its own path.
		/// </summary>
		public void FlushDocument(string fullFileName, ref _Document document)
		{
			Document target = (Document)document;
			this._mApp.Say("flush " + fullFileName + " into " + target.FullFileName);
			target.Load(fullFileName);
		}
	}

	public class FileAccessEvents
	{
		public FileAccessEventsSink_OnFileResolutionEventHandler OnFileResolution;
	}

	public class DocumentEvents
	{
		public DocumentEventsSink_OnCloseEventHandler OnClose;
		public DocumentEventsSink_OnActivateEventHandler OnActivate;
		public DocumentEventsSink_OnDeactivateEventHandler OnDeactivate;
	}

	/// <summary>
	/// The open documents; the last one is the active one.
	/// </summary>
	public class Documents
	{
		private readonly Application _mApp;
		private readonly List<Document> _mOpen = new List<Document>();

		internal Documents(Application app)
		{
			this._mApp = app;
		}

		public Document ActiveDocument => this._mOpen.Count > 0 ? this._mOpen[this._mOpen.Count - 1] : null;

		/// <summary>
		/// The options map is ignored in this stub, unlike Inventor's OpenWithOptions, which
		/// applies them to the open.
		/// </summary>
		public Document OpenWithOptions(string fullFileName, NameValueMap options, bool openVisible)
		{
			return this.Open(fullFileName, openVisible);
		}

		/// <summary>
		/// Opens the file, its type from its extension, and makes it the active document.
		/// </summary>
		public Document Open(string fullFileName, bool openVisible)
		{
			// openVisible is ignored here: every document is added to the open list and made
			// active, whereas Inventor opens a document without showing it when openVisible is
			// false.
			Document previous = this.ActiveDocument;
			Document document = new Document(this._mApp, fullFileName);
			this._mApp.Say("open " + fullFileName);
			if (this._mApp.MRUEnabled)
			{
				this._mApp.Say("recent " + fullFileName);
			}
			document.Load(fullFileName);
			if (previous != null)
			{
				this._mApp.Say("deactivate " + previous.FullFileName);
				previous.DocumentEvents.OnDeactivate?.Invoke();
			}
			this._mOpen.Add(document);
			document.DocumentEvents.OnActivate?.Invoke();
			return document;
		}

		internal void Close(Document document)
		{
			this._mApp.Say("close " + document.FullFileName);
			document.DocumentEvents.OnClose?.Invoke();
			bool wasActive = document == this.ActiveDocument;
			this._mOpen.Remove(document);
			if (wasActive && this.ActiveDocument != null)
			{
				this._mApp.Say("activate " + this.ActiveDocument.FullFileName);
				this.ActiveDocument.DocumentEvents.OnActivate?.Invoke();
			}
		}
	}

	public interface _Document
	{
	}

	public class Document : _Document
	{
		private static readonly Dictionary<string, DocumentTypeEnum> MTypes = new Dictionary<string, DocumentTypeEnum>
		{
			{ ".ipt", DocumentTypeEnum.kPartDocumentObject },
			{ ".iam", DocumentTypeEnum.kAssemblyDocumentObject },
			{ ".idw", DocumentTypeEnum.kDrawingDocumentObject },
			{ ".dwg", DocumentTypeEnum.kDrawingDocumentObject },
			{ ".ipn", DocumentTypeEnum.kPresentationDocumentObject },
			{ ".ide", DocumentTypeEnum.kDesignElementDocumentObject }
		};

		private readonly Application _mApp;

		internal Document(Application app, string fullFileName)
		{
			this._mApp = app;
			this.FullFileName = fullFileName;
			DocumentTypeEnum type;
			MTypes.TryGetValue(Path.GetExtension(fullFileName), out type);
			this.DocumentType = type;
		}

		public string FullFileName { get; }
		public DocumentTypeEnum DocumentType { get; }
		public DocumentEvents DocumentEvents { get; } = new DocumentEvents();

		/// <summary>
		/// skipSave is ignored and nothing is ever saved, unlike Inventor, where false does not
		/// skip saving a modified document.
		/// </summary>
		public void Close(bool skipSave)
		{
			this._mApp.Documents.Close(this);
		}

		/// <summary>
		/// Reads the file's non-empty lines as the names of the files it references; each is
		/// resolved by the file-resolution event where a handler answers, else beside the file.
		/// </summary>
		internal void Load(string fullFileName)
		{
			foreach (string line in File.ReadAllLines(fullFileName))
			{
				string name = line.Trim();
				if (name.Length > 0)
				{
					string resolved = null;
					this._mApp.FileAccessEvents.OnFileResolution?.Invoke(name, out resolved);
					this._mApp.Say("resolve " + name + " " + (resolved ?? Path.Combine(Path.GetDirectoryName(fullFileName), name)));
				}
			}
		}
	}
}
