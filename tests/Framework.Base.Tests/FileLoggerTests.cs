/*
 * Checks the file logger against a fresh temporary folder, which each test removes in finally. The
 * static Log creates the missing folder and appends one line per call. A log file name that is
 * really a folder makes the first logger type throw, while the second one, built with true,
 * returns without throwing.
 */
using System;
using System.IO;
using Framework.Logging;
using Xunit;

namespace Framework.Base.Tests
{
	public class FileLoggerTests
	{
		[Fact]
		public void LogAppendsLinesAndCreatesFolder()
		{
			string Dir = Path.Combine(Path.GetTempPath(), "t_log_" + Guid.NewGuid().ToString("N"));
			string FileName = Path.Combine(Dir, "test.log");
			try
			{
				CFileLogger.Log(FileName, "first");
				CFileLogger.Log(FileName, "second", false);
				string[] Lines = File.ReadAllLines(FileName);
				Assert.Equal(2, Lines.Length);
				// The first line is longer than "-first", so a prefix is written before the text.
				// Passing false with the second call leaves "second" bare.
				Assert.EndsWith("-first", Lines[0]);
				Assert.NotEqual("-first", Lines[0]);
				Assert.Equal("second", Lines[1]);
			}
			finally
			{
				Directory.Delete(Dir, true);
			}
		}

		[Fact]
		public void WriteFailureThrowsOnlyFromFirstLogger()
		{
			// The log file name is a folder, so opening it for writing fails.
			string Dir = Path.Combine(Path.GetTempPath(), "t_log_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Dir);
			try
			{
				Assert.ThrowsAny<Exception>(() => new CFileLogger(Dir).Log("x"));
				new CFileLogger2(Dir, true).Log("x");
			}
			finally
			{
				Directory.Delete(Dir, true);
			}
		}
	}
}
