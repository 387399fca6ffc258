// Stand-in for the stats server behind Tracker._host, which can't be had here: answers every
// request with 200 OK, and prints each `data` payload it receives and appends it to a file. The
// Tracker reaches it through http_proxy, so it takes a request's target in absolute form, as a
// proxy gets it, as well as in origin form. Not the real server.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class StatsServer
{
	public static void Main(string[] args) {
		int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
		string file = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "stats-received.txt");
		Start(port, file);
		Console.WriteLine("Stats server on 127.0.0.1:" + port + ", payloads kept in " + file);
		Thread.Sleep(Timeout.Infinite);
	}

	/// <summary>Listens on the loopback port until the returned listener is stopped.</summary>
	public static TcpListener Start(int port, string file) {
		var listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		new Thread(() => {
			try {
				while (true) {
					TcpClient client = listener.AcceptTcpClient();
					try {
						Answer(client, file);
					}
					catch (IOException) {
					}
				}
			}
			catch (Exception) {
				// The listener was stopped.
			}
		}) { IsBackground = true }.Start();
		return listener;
	}

	static void Answer(TcpClient client, string file) {
		using (client) {
			NetworkStream stream = client.GetStream();
			var reader = new StreamReader(stream, Encoding.ASCII);
			string[] request = (reader.ReadLine() ?? "").Split(' ');
			while (!string.IsNullOrEmpty(reader.ReadLine())) { }
			string target = request.Length > 1 ? request[1] : "/";
			int query = target.IndexOf('?');
			foreach (string pair in query < 0 ? new string[0] : target.Substring(query + 1).Split('&'))
				if (pair.StartsWith("data=")) {
					string data = WebUtility.UrlDecode(pair.Substring(5));
					Console.WriteLine(data);
					File.AppendAllText(file, data + Environment.NewLine);
				}
			byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nOK");
			stream.Write(answer, 0, answer.Length);
		}
	}
}
