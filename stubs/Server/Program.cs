// Stand-in for the game server: a console program that listens on 127.0.0.1 and answers the game
// client's requests with the replies its scene handlers read, using the client's packet framing.
// Usage: Server [PORT] [RESOURCES_FOLDER]
//   PORT defaults to the one in RESOURCES_FOLDER/ServerData.txt ("type,addr,port");
//   RESOURCES_FOLDER defaults to the first "Resources" folder found from the working folder upward.
// A test may instead run it in its own process: GameServer.Start(port, resourcesFolder) / Stop().
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

static class Program
{
	static int Main(string[] args)
	{
		string resources = args.Length > 1 ? args[1] : FindResources();
		if (resources == null || !Directory.Exists(resources))
		{
			Console.Error.WriteLine("Resources folder not found; give it as the second argument.");
			return 1;
		}

		int port = args.Length > 0 ? int.Parse(args[0]) : GameServer.PortFromServerData(resources);
		GameServer.Start(port, resources);
		Thread.Sleep(Timeout.Infinite);
		return 0;
	}

	static string FindResources()
	{
		DirectoryInfo dir = new DirectoryInfo(Directory.GetCurrentDirectory());
		while (dir != null)
		{
			string p = Path.Combine(dir.FullName, "Resources");
			if (File.Exists(Path.Combine(p, "ServerData.txt")))
				return p;
			dir = dir.Parent;
		}
		return null;
	}

	static readonly object s_LogLock = new object();

	public static void Log(string line)
	{
		lock (s_LogLock)
		{
			Console.WriteLine(line);
			Console.Out.Flush();
		}
	}
}

public static class GameServer
{
	static TcpListener s_Listener;

	/// <summary>The port of RESOURCES/ServerData.txt ("type,addr,port").</summary>
	public static int PortFromServerData(string resources)
	{
		string text = File.ReadAllText(Path.Combine(resources, "ServerData.txt"));
		return int.Parse(text.Split(',')[2].Trim());
	}

	/// <summary>Listens on 127.0.0.1:port on a background thread, with the tables of resources/TBL.</summary>
	public static void Start(int port, string resources)
	{
		Tables.Load(resources);
		s_Listener = new TcpListener(IPAddress.Loopback, port);
		s_Listener.Start();
		Program.Log("listening 127.0.0.1:" + port + " resources " + Path.GetFullPath(resources));

		TcpListener listener = s_Listener;
		Thread accept = new Thread(() =>
		{
			try
			{
				while (true)
				{
					TcpClient client = listener.AcceptTcpClient();
					Thread t = new Thread(() => new Session(client).Run());
					t.IsBackground = true;
					t.Start();
				}
			}
			catch (SocketException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
		});
		accept.IsBackground = true;
		accept.Start();
	}

	/// <summary>A gift mail of count ITEM itemID to the account of the team teamName, as the
	/// operators send them; false if there is no such team.</summary>
	public static bool SendGiftMail(string teamName, int itemID, int count)
	{
		lock (Store.Lock)
		{
			Account a = Store.Accounts.Find(x => x.TeamName == teamName);
			if (a == null)
				return false;
			Handlers.SendMail(a, itemID, count);
			return true;
		}
	}

	/// <summary>Stops listening; what the server was told is forgotten.</summary>
	public static void Stop()
	{
		if (s_Listener != null)
			s_Listener.Stop();
		s_Listener = null;
		lock (Store.Lock)
		{
			Store.Accounts.Clear();
		}
	}
}
