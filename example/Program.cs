namespace Example
{
	using System;
	using Inventor;
	using InteractiveTutorial;

	/// <summary>
	/// The host's part: activates the add-in in the stand-in application and turns each typed line
	/// into what a user does there: run NAME [KEY=VALUE ...], open PATH, close, quit.
	/// </summary>
	internal static class Program
	{
		private static void Main()
		{
			Application inventorApp = new Application();
			InteractiveTutorialServer server = new InteractiveTutorialServer();
			server.Activate(new ApplicationAddInSite(inventorApp), true);

			string sLine;
			while ((sLine = Console.ReadLine()?.Trim()) != null && sLine != "quit")
			{
				string[] words = sLine.Split(' ');
				if (words[0] == "run" && words.Length > 1)
				{
					NameValueMap context = inventorApp.TransientObjects.CreateNameValueMap();
					for (int i = 2; i < words.Length; i++)
					{
						string[] pair = words[i].Split(new[] { '=' }, 2);
						context.Add(pair[0], pair.Length > 1 ? pair[1] : "");
					}
					inventorApp.CommandManager.RunCommand(words[1], context);
				}
				else if (words[0] == "open" && words.Length > 1)
				{
					inventorApp.Documents.Open(sLine.Substring(5), true);
				}
				else if (words[0] == "close")
				{
					inventorApp.Documents.ActiveDocument?.Close(false);
				}
			}
			server.Deactivate();
		}
	}
}
