/*
 * Stands in for the game server that the game's Telbeto client (zenmetor/Telbeto) talks to (README: stubs/).
 * On 127.0.0.1 it serves the load balancer - an HTTP GET of `<ChatURL>[?playerId=<id>]` is answered with the
 * edge's "127.0.0.1:<edge port>" - and the edge: a TCP socket that speaks RawSocketConnection's frames
 * (protocol version 1) both ways: int32 LE length of what follows, int32 LE type code, int32 LE sequence
 * number, one BSON document. A type code is FNV-1a 32-bit over the message's class name, top bit cleared
 * (EdgeMessageTypes.CodeOf); the BSON goes through the project's own codec (Bson.cs, linked), over
 * dictionaries here. Each request is answered by its response (Players.cs); a code it does not know gets
 * an ErrorResponse.
 * Start: `dotnet run --project stubs/GameServer [-- --lb-port N --edge-port N]`, or the variables
 * GAME_SERVER_LB_PORT and GAME_SERVER_EDGE_PORT (defaults 8015 and 4024); the game's ChatURL is then
 * http://127.0.0.1:<lb port>/edgeServer. In-process: new Server().Start(lbPort, edgePort).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CoreLib.Serialization;

namespace GameServer
{
	public static class Program
	{
		public const int DefaultLoadBalancerPort = 8015;
		public const int DefaultEdgePort = 4024;

		public static int Main(string[] args)
		{
			int lbPort = Port(args, "--lb-port", "GAME_SERVER_LB_PORT", DefaultLoadBalancerPort);
			int edgePort = Port(args, "--edge-port", "GAME_SERVER_EDGE_PORT", DefaultEdgePort);
			new Server().Start(lbPort, edgePort);
			Console.WriteLine("Game server stand-in listening: load balancer (ChatURL) http://127.0.0.1:" + lbPort + "/edgeServer, edge 127.0.0.1:" + edgePort);
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}

		static int Port(string[] args, string option, string variable, int fallback)
		{
			int at = Array.IndexOf(args, option);
			string text = at >= 0 && at + 1 < args.Length ? args[at + 1] : Environment.GetEnvironmentVariable(variable);
			return string.IsNullOrEmpty(text) ? fallback : int.Parse(text);
		}
	}

	/// <summary>One game client's socket, and the player it logged in as.</summary>
	public class Connection
	{
		public readonly TcpClient Client;
		public readonly string Name;
		public Player Player;
		int sequence;

		public Connection(TcpClient client)
		{
			Client = client;
			Name = client.Client.RemoteEndPoint.ToString();
		}

		/// <summary>Frames a message as RawSocketConnection reads it; the caller holds the server's lock.</summary>
		public void Send(string type, Dictionary<string, object> message)
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);
			w.Write(0);
			w.Write(Server.CodeOf(type));
			w.Write(++sequence);
			Bson.Serialize(message, w);
			w.Seek(0, SeekOrigin.Begin);
			w.Write((int)ms.Length - 4);
			try
			{
				Client.GetStream().Write(ms.GetBuffer(), 0, (int)ms.Length);
			}
			catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException)
			{
				// The reading thread sees the closed socket and drops the connection.
			}
		}
	}

	public partial class Server
	{
		HttpListener listener;
		TcpListener edge;
		int edgePort;

		public static int CodeOf(string typeName)
		{
			uint hash = 2166136261;
			foreach (byte b in Encoding.UTF8.GetBytes(typeName))
			{
				hash = (hash ^ b) * 16777619;
			}
			return (int)(hash & 0x7FFFFFFF);
		}

		public void Start(int lbPort, int edgePort)
		{
			this.edgePort = edgePort;
			edge = new TcpListener(IPAddress.Loopback, edgePort);
			edge.Start();
			listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + lbPort + "/");
			listener.Start();
			Run(AnswerLoadBalancer);
			Run(AcceptEdge);
		}

		public void Stop()
		{
			listener.Close();
			edge.Stop();
		}

		static void Run(ThreadStart body)
		{
			Thread thread = new Thread(body);
			thread.IsBackground = true;
			thread.Start();
		}

		/// <summary>There is one edge, so every player is sent to it, whatever playerId the query names.</summary>
		void AnswerLoadBalancer()
		{
			while (true)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (HttpListenerException) { return; }
				catch (ObjectDisposedException) { return; }
				catch (InvalidOperationException) { return; }
				string answer = "127.0.0.1:" + edgePort;
				try
				{
					if (context.Request.HttpMethod == "GET")
					{
						byte[] body = Encoding.UTF8.GetBytes(answer);
						context.Response.ContentType = "text/plain";
						context.Response.OutputStream.Write(body, 0, body.Length);
					}
					else
					{
						context.Response.StatusCode = 405;
						answer = "405";
					}
					context.Response.Close();
				}
				catch (Exception e)
				{
					answer = e.Message;
				}
				Console.WriteLine("Game server stand-in: " + context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " -> " + answer);
			}
		}

		void AcceptEdge()
		{
			while (true)
			{
				TcpClient client;
				try { client = edge.AcceptTcpClient(); }
				catch (SocketException) { return; }
				catch (ObjectDisposedException) { return; }
				catch (InvalidOperationException) { return; }
				Connection connection = new Connection(client);
				Run(() => Serve(connection));
			}
		}

		void Serve(Connection connection)
		{
			Console.WriteLine("Game server stand-in: " + connection.Name + " connected");
			try
			{
				BinaryReader reader = new BinaryReader(connection.Client.GetStream());
				while (true)
				{
					int length = reader.ReadInt32();
					if (length <= 0)
					{
						continue;
					}
					byte[] frame = reader.ReadBytes(length);
					if (frame.Length < length)
					{
						break;
					}
					BinaryReader br = new BinaryReader(new MemoryStream(frame));
					int code = br.ReadInt32();
					br.ReadInt32(); // the client's sequence number: nothing is answered by it
					Dictionary<string, object> request = (Dictionary<string, object>)Bson.Deserialize(typeof(Dictionary<string, object>), br);
					lock (this)
					{
						Handle(connection, code, request);
					}
				}
			}
			catch (Exception e)
			{
				if (!(e is IOException || e is ObjectDisposedException))
				{
					Console.WriteLine("Game server stand-in: " + connection.Name + " dropped: " + e);
				}
			}
			finally
			{
				lock (this)
				{
					Disconnected(connection);
				}
				connection.Client.Close();
				Console.WriteLine("Game server stand-in: " + connection.Name + " disconnected");
			}
		}
	}
}
