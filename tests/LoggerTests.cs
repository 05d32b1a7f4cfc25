/*
 * Captures the console while logging four ways, then checks the log file and the captured text.
 * The test expects WriteLine, ForceLog and FatalError to reach the file with a bracketed prefix,
 * and only ForceLog and Log to reach the console, with arguments joined by ", ". The console is
 * restored in finally, so a failing call can't leave it captured.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class LoggerTests
{
	[Fact]
	public void writesTheFileAndTheConsole()
	{
		StringWriter console = new StringWriter();
		TextWriter stdout = Console.Out;
		Console.SetOut(console);
		try {
			Logger.Instance.WriteLine("hello");
			Logger.ForceLog("forced", 1);
			Logger.FatalError("boom", 2);
			Logger.Log("editor", 3);
		} finally {
			Console.SetOut(stdout);
		}
		// Flushed before the file is read, so all three lines are there.
		Logger.Instance.Flush();
		string file = Directory.GetFiles(Application.persistentDataPath, "*.log")[0];
		string[] lines = File.ReadAllLines(file);
		Assert.Equal(3, lines.Length);
		Assert.Matches(@"^\[.+\] hello$", lines[0]);
		Assert.EndsWith("] forced, 1", lines[1]);
		Assert.EndsWith("] Fatal Error: boom, 2", lines[2]);
		Assert.Equal("forced, 1" + Environment.NewLine + "editor, 3" + Environment.NewLine, console.ToString());
	}
}
