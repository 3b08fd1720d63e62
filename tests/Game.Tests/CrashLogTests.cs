using System;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

/* Crash-log upload: CrashLogUploader.Upload posts a report to the first receiver, else to the second. */
public class CrashLogTests : GameTest, IDisposable
{
	readonly string first, second;
	readonly Server firstServer, secondServer;

	public CrashLogTests() {
		first = Path.Combine(dataPath, "first");
		second = Path.Combine(dataPath, "second");
		firstServer = new Server("crashlogs", first, 0);
		secondServer = new Server("crashlogs", second, 0);
		Environment.SetEnvironmentVariable("WWW_HOSTS", Environment.GetEnvironmentVariable("WWW_HOSTS")
			+ ",crashlog.example=127.0.0.1:" + firstServer.port + ",crashlog-proxy.example=127.0.0.1:" + secondServer.port);
	}

	public new void Dispose() {
		firstServer.Dispose();
		secondServer.Dispose();
		base.Dispose();
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void AReportIsKeptByTheFirstReceiverThatAnswers(bool firstUp) {
		if (!firstUp) firstServer.Dispose();
		StartGame().StartCoroutine(CrashLogUploader.Upload(Encoding.UTF8.GetBytes("NullReferenceException at MainGame.Update")));
		Run("frames 2");
		string kept = File.ReadAllText(Path.Combine(firstUp ? first : second, "1.log"));
		Assert.StartsWith("gamename=com.example.game\ngameversion=" + GameVersion.APP_VERSION + "\n", kept);
		Assert.EndsWith("\n\nNullReferenceException at MainGame.Update", kept);
		Assert.False(Directory.Exists(firstUp ? second : first));
	}
}
