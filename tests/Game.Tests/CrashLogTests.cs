/*
 * Runs CrashLogUploader.Upload against two local stub servers, one per receiver host, and reads
 * the report back from the folder that the receiving server writes to.
 */
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

/* Crash-log upload: CrashLogUploader.Upload posts a report to the first receiver, else to the second. */
public class CrashLogTests : GameTest
{
	readonly string first, second;
	readonly Server firstServer;

	public CrashLogTests() {
		first = Path.Combine(dataPath, "first");
		second = Path.Combine(dataPath, "second");
		firstServer = StartServer("crashlogs", first, "crashlog.example");
		StartServer("crashlogs", second, "crashlog-proxy.example");
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void AReportIsKeptByTheFirstReceiverThatAnswers(bool firstUp) {
		// With the first server disposed its port goes unanswered, so the upload has to fall back
		// to the proxy host.
		if (!firstUp) firstServer.Dispose();
		StartGame().StartCoroutine(CrashLogUploader.Upload(Encoding.UTF8.GetBytes("NullReferenceException at MainGame.Update")));
		Run("frames 2");
		string kept = File.ReadAllText(Path.Combine(firstUp ? first : second, "1.log"));
		Assert.StartsWith("gamename=com.example.game\ngameversion=" + GameVersion.APP_VERSION + "\n", kept);
		Assert.EndsWith("\n\nNullReferenceException at MainGame.Update", kept);
		// The other receiver's folder does not exist, so the report reached exactly one server.
		Assert.False(Directory.Exists(firstUp ? second : first));
	}
}
