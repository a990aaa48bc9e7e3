namespace InteractiveTutorial.Tests
{
	using System;
	using System.IO;
	using System.Linq;
	using System.Net;
	using System.Net.Sockets;
	using System.Threading;
	using System.Windows.Forms;
	using Inventor;
	using Xunit;
	using Application = Inventor.Application;

	/// <summary>
	/// Each test activates the add-in in the stand-in host as the example does, with a listener on
	/// the engine's socket port playing the tutorial engine.
	/// </summary>
	public class AddinTests : IDisposable
	{
		private static readonly LwsPortsConfig MConfig = JsonParser.Parse<LwsPortsConfig>(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LwsPortsConfig.json")));
		private static readonly TcpListener MEngine = new TcpListener(IPAddress.Loopback, int.Parse(MConfig.SocketPort));
		private static readonly string MTargetDir = Path.Combine(Path.GetTempPath(), "InteractiveTutorial");
		/// <summary>
		/// The working copy's path without extension: the add-in's temp folder plus the
		/// TutorialStep name set in InvPlaybackApiHelper.
		/// </summary>
		private static readonly string MTarget = MTargetDir + "\\TutorialStep";

		private readonly Application _mApp = new Application();
		private readonly InteractiveTutorialServer _mServer = new InteractiveTutorialServer();
		private readonly string _mSourceDir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
		private readonly TcpClient _mEngineLink;
		private readonly StreamWriter _mToAddin;
		private readonly StreamReader _mFromAddin;
		private int _mSyncs;

		static AddinTests()
		{
			// Started once for the class; each test's constructor accepts the one connection its
			// own add-in opens.
			MEngine.Start();
		}

		public AddinTests()
		{
			this._mServer.Activate(new ApplicationAddInSite(this._mApp), true);
			var accept = MEngine.AcceptTcpClientAsync();
			// Activate has already connected, so the accept completes from the listener's queue;
			// the ten-second wait only bounds a failure.
			Assert.True(accept.Wait(10000), "the add-in did not connect to the engine");
			this._mEngineLink = accept.Result;
			// Reads from the add-in fail after ten seconds instead of hanging the test.
			this._mEngineLink.ReceiveTimeout = 10000;
			this._mToAddin = new StreamWriter(this._mEngineLink.GetStream()) { AutoFlush = true };
			this._mFromAddin = new StreamReader(this._mEngineLink.GetStream());
		}

		public void Dispose()
		{
			// Deactivate sets Instance to null, so a test that deactivated itself is not
			// deactivated twice.
			if (InteractiveTutorialServer.Instance != null)
			{
				this._mServer.Deactivate();
			}
			this._mEngineLink.Close();
		}

		private InvPlaybackApiHelper Helper => InteractiveTutorialServer.Instance.TEEventsHandler.PlaybackApiHelper;

		private string Step(string sName, string sContent = "")
		{
			string sPath = Path.Combine(this._mSourceDir, sName);
			File.WriteAllText(sPath, sContent);
			return sPath;
		}

		private void Run(string sCommand, params string[] context)
		{
			NameValueMap map = this._mApp.TransientObjects.CreateNameValueMap();
			// Arguments come as name, value pairs; an odd count throws on the last name.
			for (int i = 0; i < context.Length; i += 2)
			{
				map.Add(context[i], context[i + 1]);
			}
			this._mApp.CommandManager.RunCommand(sCommand, map);
		}

		private int Count(string sPrefix) => this._mApp.Log.Count(e => e.StartsWith(sPrefix));

		private static void WaitUntil(Func<bool> done)
		{
			// Polls up to 200 times at 50 ms, about ten seconds, then asserts once more so a
			// timeout fails the test.
			for (int i = 0; i < 200 && !done(); i++)
			{
				Thread.Sleep(50);
			}
			Assert.True(done());
		}

		/// <summary>
		/// Sends a packet whose effect is seen, so every packet sent before it has been handled.
		/// </summary>
		private void Sync()
		{
			// The reader thread handles packets in order, so seeing this marker's hotspot means
			// every earlier packet was handled; the counter keeps each marker unique within a
			// test.
			string sMark = "sync " + ++this._mSyncs;
			this._mToAddin.WriteLine("{\"type\":\"showHotspot\",\"data\":\"" + sMark + "\"}");
			WaitUntil(() => this._mApp.Log.Contains("hotspot " + sMark));
		}

		/// <summary>
		/// The engine asks for a step; a message box that the step brings up is closed.
		/// </summary>
		private void Load(string sPath, bool bExpectMessage = false)
		{
			this._mToAddin.WriteLine("{\"type\":\"loadStep\",\"data\":{\"propVal\":\"" + sPath + "\"}}");
			if (bExpectMessage)
			{
				WaitUntil(() => System.Windows.Forms.Application.OpenForms.Count > 0);
				Form box = System.Windows.Forms.Application.OpenForms[0];
				box.Invoke((Action)box.Close);
			}
			this.Sync();
		}

		[Fact]
		public void ActivateShowsThePaneDefinesTheCommandsAndDeactivateUndoesIt()
		{
			WebBrowserDockableWindow pane = this.Helper.MWebBrowserDockableWindow;
			Assert.True(pane.Visible);
			Assert.Equal(DockingStateEnum.kFloat, pane.DockingState);
			Assert.Equal("Interactive Tutorial", pane.Title);
			Assert.Equal("{4D9C80FE-E70F-4C29-B6C7-8A5AC3F40EB2}", this._mApp.CommandManager.ControlDefinitions["PlayTutorialCmd"].ClientId);
			Assert.Equal("{4D9C80FE-E70F-4C29-B6C7-8A5AC3F40EB2}", this._mApp.CommandManager.ControlDefinitions["PlayVideoCmd"].ClientId);
			this.Load(this.Step("one.ipt"));

			this._mServer.Deactivate();
			Assert.Contains("close " + MTarget + ".ipt", this._mApp.Log);
			Assert.Equal(-1, this._mFromAddin.Read());
			Assert.Null(this._mApp.CommandManager.UserInputEvents.OnActivateCommand);
		}

		[Fact]
		public void PlayTutorialCmdNavigatesOnlyForTheAddinsCommandWithAnId()
		{
			this._mApp.CommandManager.ControlDefinitions.AddButtonDefinition("Other", "OtherCmd", "{other}");
			this.Run("PlayTutorialCmd", "Wrapper", "OtherCmd", "TutorialName", "other");
			this.Run("PlayTutorialCmd");
			this.Run("PlayTutorialCmd", "TutorialName", "intro");
			// Only the third call, with a name and no Wrapper, should navigate, to the config's
			// HTTP port plus engine#/play/ and the tutorial name.
			Assert.Equal(new[] { "navigate http://localhost:" + MConfig.HttpPort + "/engine#/play/intro" }, this._mApp.Log.Where(e => e.StartsWith("navigate")));
		}

		[Fact]
		public void PlayVideoCmdPlaysTheVideoUnderTheVersionAndLanguage()
		{
			this.Run("PlayVideoCmd", "VideoName", "\\videos\\a.mp4");
			// The expected path is ServerPath, then \2027\en-US from the stub's fixed version and
			// language, then the video name as given, with its leading backslash.
			Assert.Contains("video " + MConfig.ServerPath + "\\2027\\en-US\\videos\\a.mp4", this._mApp.Log);
		}

		[Fact]
		public void AddCommandMarkerSendsTheNextCommandInsteadOfRunningIt()
		{
			this._mToAddin.WriteLine("{\"type\":\"addCommandMarker\"}");
			// The packet is handled on the reader thread, so the flag is polled before any command
			// runs.
			WaitUntil(() => this.Helper.BInAddCommandMarker);
			this.Run("AppLineCmd");
			this.Run("AppLineCmd");
			Assert.Equal("{\"type\":\"commandMarker\",\"data\":{\"propVal\":\"AppLineCmd\"}}", this._mFromAddin.ReadLine());
			// The marker is used once: the first run is handled and sent to the engine, and the
			// second runs normally.
			Assert.Equal(new[] { "handled AppLineCmd", "run AppLineCmd" }, this._mApp.Log.Where(e => e.EndsWith(" AppLineCmd")));
		}

		[Fact]
		public void LoadStepOpensFlushesAndReopensTheWorkingCopy()
		{
			this.Load(this.Step("one.ipt"));
			Assert.Contains("open " + MTarget + ".ipt", this._mApp.Log);
			Assert.True(File.Exists(MTarget + ".ipt"));
			string sTwo = this.Step("two.ipt");
			this.Load(sTwo);
			Assert.Contains("flush " + sTwo + " into " + MTarget + ".ipt", this._mApp.Log);
			string sSheet = this.Step("sheet.dwg");
			this.Load(sSheet);
			// A step of another document type replaces the working copy: the .ipt copy is closed
			// and a .dwg copy opened.
			Assert.Contains("close " + MTarget + ".ipt", this._mApp.Log);
			Assert.Contains("open " + MTarget + ".dwg", this._mApp.Log);

			this.Load(sSheet);
			this.Load(Path.Combine(this._mSourceDir, "missing.ipt"));
			this.Load(this.Step("notes.txt"), true);
			// Only one.ipt and sheet.dwg opened anything; reloading the same step, a missing file
			// and a .txt step added no open.
			Assert.Equal(2, this.Count("open "));
			// No open added a recent entry, so MRU was off during each one; MRUEnabled is checked
			// again after the failure below.
			Assert.Equal(0, this.Count("recent "));

			// A failure, here a file where the working folder belongs, ends in the error box.
			Directory.Delete(MTargetDir, true);
			File.WriteAllText(MTargetDir, "");
			try
			{
				this.Load(this.Step("scene.ipn"), true);
			}
			finally
			{
				File.Delete(MTargetDir);
			}
			Assert.Equal(2, this.Count("open "));
			Assert.True(this._mApp.MRUEnabled);
			Assert.Null(this._mApp.FileAccessEvents.OnFileResolution);
		}

		[Fact]
		public void AssemblyStepResolvesItsReferencesToTheSourceFolder()
		{
			this.Step("a.ipt");
			this.Load(this.Step("asm.iam", "a.ipt\nmissing.ipt\n"));
			Assert.Contains("resolve a.ipt " + Path.Combine(this._mSourceDir, "a.ipt"), this._mApp.Log);
			// a.ipt exists in the source folder and resolves there; missing.ipt does not, so the
			// handler answers null and the stub falls back to the working copy's folder.
			Assert.Contains("resolve missing.ipt " + Path.Combine(MTargetDir, "missing.ipt"), this._mApp.Log);
		}

		[Fact]
		public void ClosedStepIsForgottenAndThePaneHidesWhileAnotherDocumentIsActive()
		{
			string sStep = this.Step("one.ipt");
			this.Load(sStep);
			this._mApp.Documents.ActiveDocument.Close(false);
			this.Load(sStep);
			// The first load after the close opens a fresh copy and the next reuses it, giving two
			// opens in all.
			this.Load(sStep);
			Assert.Equal(2, this.Count("open "));

			this._mApp.Documents.Open(this.Step("other.ipt"), true);
			Assert.False(this.Helper.MWebBrowserDockableWindow.Visible);
			Assert.Equal(1, this.Count("pane hidden"));
			this._mApp.Documents.ActiveDocument.Close(false);
			// Closing the other document reactivates the step document, whose activate handler
			// shows the pane again.
			Assert.True(this.Helper.MWebBrowserDockableWindow.Visible);
		}

		[Fact]
		public void EngineRequestsReachTheHost()
		{
			this.Load(this.Step("one.ipt"));
			foreach (string sPacket in new[] { "unknown\"", "showCommandIndicator\",\"data\":\"AppLineCmd\"", "clearCommandIndicator\"", "showHotspot\",\"data\":\"face1\"", "clearHotspot\"", "showBrowserIndicator\",\"data\":\"Origin\"", "playVideo\",\"data\":\"b.mp4\"", "navigateSidePane\",\"data\":{\"dest\":\"http://localhost/x\"}", "closeDocument\"" })
			{
				this._mToAddin.WriteLine("{\"type\":\"" + sPacket + "}");
			}
			this.Sync();
			string[] expected = { "command indicator AppLineCmd", "clear command indicator", "hotspot face1", "clear hotspot", "browser indicator Origin", "video b.mp4", "pane shown", "navigate http://localhost/x", "close " + MTarget + ".ipt", "hotspot sync 2" };
			// Only entries after the first Load's "hotspot sync 1" are compared; "hotspot sync 2"
			// coming last shows every packet before it was handled first.
			Assert.Equal(expected, this._mApp.Log.SkipWhile(e => e != "hotspot sync 1").Skip(1));
		}
	}
}
