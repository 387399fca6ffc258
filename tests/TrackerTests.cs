/*
 * Tests how the Tracker delivers queued Level entries: each test starts a StatsServer on a
 * loopback port that http_proxy points at, steps frames at real time, and reads the received file,
 * one JSON payload per line.
 */
namespace Tests;

using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>
/// The Tracker's requests go through http_proxy to the stats server stand-in on a loopback port,
/// which each test starts and stops itself.
/// </summary>
public class TrackerTests : SceneTest
{
	/// <summary>
	/// Chosen once, so the proxy variable and every StatsServer.Start use the same port.
	/// </summary>
	static readonly int port = FreePort();
	readonly string received = Path.Combine(Path.GetTempPath(), "rocket-tests-stats");

	static TrackerTests() {
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
	}

	public TrackerTests() {
		File.Delete(received);
	}

	class Level : TrackInfoBase
	{
		readonly int number;
		public Level(int number) { this.number = number; }
		public override JSONObject Serialize() {
			var json = new JSONObject(JSONObject.Type.OBJECT);
			json.AddField("level", number);
			return json;
		}
	}

	static int FreePort() {
		// Port 0 makes the OS pick a free port, which is read and released for the server.
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int free = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return free;
	}

	/// <summary>Runs frames at real time, as a device would, until done or the seconds have gone.</summary>
	static void Until(Func<bool> done, double seconds = 10) {
		// The 20 ms sleep between frames gives network work time to progress; the loop ends when
		// done() holds or the time runs out, without failing.
		for (var clock = Stopwatch.StartNew(); !done() && clock.Elapsed.TotalSeconds < seconds; System.Threading.Thread.Sleep(20)) Engine.Step();
	}

	/// <summary>
	/// Half a second of frames lets pending sends finish or fail.
	/// </summary>
	static void Pump() { Until(() => false, 0.5); }

	JsonNode[] Payloads() {
		return File.Exists(received) ? File.ReadAllLines(received).Select(l => JsonNode.Parse(l)).ToArray() : new JsonNode[0];
	}

	int[] Levels() {
		return Payloads().Select(p => (int)p["levels"]["0"]["level"]).ToArray();
	}

	[Fact]
	public void TimedSendCarriesTheEntryAndTheDevice() {
		TcpListener server = StatsServer.Start(port, received);
		try {
			Tracker tracker = Tracker.GetInstance();
			tracker.updatePeriod = 1;
			tracker.SetMaxLevel(7);
			tracker.TrackEvent(new Level(3));
			// With updatePeriod 1, nothing may arrive within 0.9 s of game time plus 300 ms.
			float start = Time.time;
			Until(() => Time.time - start > 0.9f);
			System.Threading.Thread.Sleep(300);
			Engine.Step();
			Assert.Empty(Payloads());

			Until(() => Payloads().Length > 0);
			JsonNode payload = Assert.Single(Payloads());
			Assert.Equal("applicationID", (string)payload["app"]);
			// The datahash is the MD5 of the device identifier with the salt appended; the
			// userhash is the identifier itself.
			Assert.Equal(MD5Wrapper.Md5Sum(SystemInfo.deviceUniqueIdentifier + "SALT_PLACEHOLDER"), (string)payload["datahash"]);
			Assert.Equal(SystemInfo.deviceUniqueIdentifier, (string)payload["userhash"]);
			Assert.Equal(SystemInfo.operatingSystem, (string)payload["os"]);
			Assert.Equal("1.0.0", (string)payload["version"]);
			Assert.Equal(Application.systemLanguage.ToString(), (string)payload["lang"]);
			Assert.Equal("webunity", (string)payload["buildType"]);
			Assert.Equal(SystemInfo.deviceModel, (string)payload["devicetype"]);
			Assert.Equal(7, (int)payload["maxlevel"]);
			Assert.Equal(3, (int)payload["levels"]["0"]["level"]);
		}
		finally {
			server.Stop();
		}
	}

	[Fact]
	public void EachSendTakesOneEntryAndKeepsTheRest() {
		TcpListener server = StatsServer.Start(port, received);
		try {
			Tracker tracker = Tracker.GetInstance();
			tracker.TrackEvent(new Level(1));
			// The networked call sends the oldest entry, level 1; the next SendData sends level 2,
			// and the last finds the queue empty.
			tracker.TrackEventWithNetwork(new Level(2));
			Until(() => Payloads().Length > 0);
			Pump();
			tracker.SendData();
			Until(() => Payloads().Length > 1);
			Pump();
			tracker.SendData();
			Pump();
			Assert.Equal(new[] { 1, 2 }, Levels());

			tracker.TrackEventWithNetwork(new Level(3));
			tracker.TrackEventWithNetwork(new Level(4));
			Until(() => Payloads().Length > 3);
			Pump();
			// The two sends may arrive in either order, so the levels are sorted.
			Assert.Equal(new[] { 1, 2, 3, 4 }, Levels().OrderBy(l => l));
		}
		finally {
			server.Stop();
		}
	}

	[Fact]
	public void NoServerKeepsTheEntry() {
		TcpListener server = StatsServer.Start(port, received);
		Tracker tracker = Tracker.GetInstance();
		Pump();
		// With the server stopped, the networked send fails, and the entry must stay queued for
		// the later SendData.
		server.Stop();
		tracker.TrackEventWithNetwork(new Level(5));
		Pump();
		Assert.Empty(Payloads());

		server = StatsServer.Start(port, received);
		try {
			tracker.SendData();
			Until(() => Payloads().Length > 0);
			Assert.Equal(new[] { 5 }, Levels());
		}
		finally {
			server.Stop();
		}
	}

	[Fact]
	public void AConnectionThatComesLaterIsUsed() {
		Tracker tracker = Tracker.GetInstance();
		tracker.updatePeriod = 0.2f;
		// Queued while nothing listens; the short period leads to further timed sends after the
		// server starts.
		tracker.TrackEvent(new Level(6));
		Pump();
		TcpListener server = StatsServer.Start(port, received);
		try {
			Until(() => Payloads().Length > 0);
			Pump();
			Assert.Equal(new[] { 6 }, Levels());
		}
		finally {
			server.Stop();
		}
	}
}
