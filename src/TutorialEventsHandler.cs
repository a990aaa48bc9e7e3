/*
 * Builds the two helpers, points the playback helper back at this handler, then opens a TCP
 * connection to localhost on the socket port named in the LWS config. A background thread reads
 * that connection line by line and hands each non-blank line to OnPacket. OnPacket picks a
 * playback-helper call from the packet's type. SendCommandMarker writes on the same stream in the
 * other direction. Close shuts the client, which ends the reader.
 */
namespace InteractiveTutorial
{
	using System.IO;
	using System.Net.Sockets;
	using System.Threading;
	using AddinNETFramework;
	using Inventor;

	/// <summary>
	/// The link to the tutorial engine's local web server: one JSON packet a line each way. The
	/// engine's requests are read on a background thread and passed to PlaybackApiHelper.
	/// </summary>
	internal class TutorialEventsHandler
	{
		private readonly TcpClient _mLwsClient;
		private readonly StreamWriter _mLwsWriter;

		internal TutorialEventsHandler(Application inventorApp)
		{
			this.TutorialsApiHelper = new TutorialsApiHelper(inventorApp);
			this.PlaybackApiHelper = new InvPlaybackApiHelper(inventorApp);
			this.PlaybackApiHelper.TutorialEventsHandlerObject = this;

			// The constructor throws if the port text is not a number or nothing is listening
			// there; the connection exists before the reader thread starts.
			this._mLwsClient = new TcpClient("localhost", int.Parse(this.TutorialsApiHelper.MPortsConfig.SocketPort));
			this._mLwsWriter = new StreamWriter(this._mLwsClient.GetStream()) { AutoFlush = true };
			// A background thread does not keep the process alive, and every helper call OnPacket
			// makes runs on this thread, not on the host's.
			new Thread(this.ReadPackets) { IsBackground = true }.Start();
		}

		internal TutorialsApiHelper TutorialsApiHelper { get; }

		internal InvPlaybackApiHelper PlaybackApiHelper { get; }

		internal void SendCommandMarker(string sCommandName)
		{
			PropVal packet = new PropVal { Type = "commandMarker", Data = new PropValData { Value = sCommandName } };
			this._mLwsWriter.WriteLine(JsonParser.Stringify(packet));
		}

		internal void Close()
		{
			this._mLwsClient.Close();
		}

		private void ReadPackets()
		{
			try
			{
				StreamReader reader = new StreamReader(this._mLwsClient.GetStream());
				string sPacket;
				while ((sPacket = reader.ReadLine()) != null)
				{
					if (sPacket.Trim().Length > 0)
					{
						this.OnPacket(sPacket);
					}
				}
			}
			catch (IOException)
			{
				// Close ended the link while a read was waiting.
			}
		}

		private void OnPacket(string sPacket)
		{
			InvPlaybackApiHelper helper = this.PlaybackApiHelper;
			// Each packet is parsed twice: first as PacketBase for its type, then in the shape
			// that type carries; a type not listed here is ignored.
			switch (JsonParser.Parse<PacketBase>(sPacket).Type)
			{
				case "loadStep":
					helper.LoadStep(JsonParser.Parse<LoadStep>(sPacket).Data.DataPath);
					break;
				case "showCommandIndicator":
					helper.ShowTutorialCommandIndicator(JsonParser.Parse<StringData>(sPacket).Data);
					break;
				case "clearCommandIndicator":
					helper.ClearTutorialCommandIndicator();
					break;
				case "showHotspot":
					helper.ShowTutorialHotspot(JsonParser.Parse<StringData>(sPacket).Data);
					break;
				case "clearHotspot":
					helper.ClearTutorialHotspot();
					break;
				case "showBrowserIndicator":
					helper.ShowModelBrowserIndicator(JsonParser.Parse<StringData>(sPacket).Data);
					break;
				case "playVideo":
					helper.PlayVideo(JsonParser.Parse<StringData>(sPacket).Data);
					break;
				case "navigateSidePane":
					helper.WebBrowserNavigate(JsonParser.Parse<NavigateSidePane>(sPacket).Data.DestUrl);
					break;
				case "closeDocument":
					helper.CloseTutorialDocument();
					break;
				case "addCommandMarker":
					// This only sets a flag; per the tests, the next command the user runs is sent
					// to the engine as a commandMarker instead of running.
					helper.BInAddCommandMarker = true;
					break;
			}
		}
	}
}
