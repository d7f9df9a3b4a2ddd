/*
 * Checks aisLogger's file log and aisClientLogger's in-memory log. File tests use fresh Guid-named
 * folders or Guid-tagged lines so earlier runs can't match, and calls needing a program's entry
 * assembly go through ProgramDomain.Run.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using AisLog;
using Xunit;

namespace AisTests {
  public class AisLoggerTests {
    /// <summary>
    /// Reads from the stream's current position, so the assertions count on GetFullLog giving a
    /// stream at its start.
    /// </summary>
    private static string read(MemoryStream stream) => new StreamReader(stream).ReadToEnd();

    [Fact]
    public void WriteAppendsFormattedLineToFileAndGetFullLogReadsItBack() {
      // A new Guid folder means the file starts absent and ends up holding only these two lines;
      // Path.Combine creates nothing, hence CreateDirectory.
      string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "app.log");
      Directory.CreateDirectory(Path.GetDirectoryName(file));

      string first = aisLogger.Write(file, "disk low", aisLogItemType.Warning);
      string second = aisLogger.Write(file, "started");

      // Write returns the appended line without its line end: a dotted date with a four-digit
      // year, a time, a bracketed type letter and the message; leaving out the type gives [i].
      Assert.Matches(@"^\d{2}\.\d{2}\.\d{4} \d{2}:\d{2}:\d{2} \[w\] disk low$", first);
      Assert.EndsWith(" [i] started", second);
      Assert.Equal(new[] { first, second }, File.ReadAllLines(file));
      Assert.Equal(first + Environment.NewLine + second + Environment.NewLine, read(aisLogger.GetFullLog(file)));
    }

    [Fact]
    public void WriteToLogFileNameIsReadBackByGetFullLog() {
      string line = aisLogger.Write(aisLogger.LogFileName, "default log " + Guid.NewGuid(), aisLogItemType.Success);

      Assert.Contains(line, read(aisLogger.GetFullLog()));

      // The one-argument Write and GetFullLog use the default log, so they run in a program's
      // AppDomain; a null stream comes back as null and fails Assert.Contains here.
      var written = (string[])ProgramDomain.Run(() => {
        string plain = aisLogger.Write("plain default log " + Guid.NewGuid());
        MemoryStream log = aisLogger.GetFullLog();
        AppDomain.CurrentDomain.SetData("result", new[] { plain, log == null ? null : read(log) });
      });
      Assert.Contains(written[0], written[1]);
    }

    [Fact]
    public void GetFullLogOfMissingFileIsNull() {
      // The Guid folder is never created, so the call is expected to give null rather than throw.
      object result = ProgramDomain.Run(() =>
        AppDomain.CurrentDomain.SetData("result", aisLogger.GetFullLog(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "none.log")) == null));

      Assert.Equal(true, result);
    }

    [Fact]
    public void WriteExceptionLogsInnerAndLoaderExceptionsAsOwnLines() {
      string nested = (string)ProgramDomain.Run(() =>
        AppDomain.CurrentDomain.SetData("result", aisLogger.Write(new InvalidOperationException("outer", new Exception("inner")))));
      string loader = (string)ProgramDomain.Run(() =>
        AppDomain.CurrentDomain.SetData("result", aisLogger.Write(new ReflectionTypeLoadException(new Type[0], new[] { new Exception("missing type") }))));

      Assert.Matches(@"^\d{2}\.\d{2}\.\d{4} \d{2}:\d{2}:\d{2} \[e\] outer, stack trace:.*\[e\] inner, stack trace:", nested);
      // Loader exceptions are expected as info lines with the message after a tab.
      Assert.Contains("[i] \tmissing type", loader);
    }

    [Fact]
    public void ClearTruncatesLogFileInLogFolder() {
      string name = "clear_" + Guid.NewGuid() + ".Log";
      string file = Path.Combine(Path.GetDirectoryName(aisLogger.LogFileName), name);
      aisLogger.Write(file, "to be cleared");

      // Clear takes a bare name in LogFileName's folder and empties the file; a deleted file would
      // make ReadAllText throw.
      aisLogger.Clear(name);

      Assert.Equal("", File.ReadAllText(file));
    }

    [Fact]
    public void ClearLogFilesDeletesOnlyWeeksBeyondTheKeptOnes() {
      string folder = Path.GetDirectoryName(aisLogger.LogFileName);
      string sevenWeeksBack = aisLogger.FileName(DateTime.Today.AddDays(-7 * 7));
      string sixWeeksBack = aisLogger.FileName(DateTime.Today.AddDays(-6 * 7));
      // Clear on a missing name leaves an empty file, which makes the fixtures; existing files are
      // skipped to keep their content. Seven weeks back is expected deleted, six kept.
      foreach (string name in new[] { sevenWeeksBack, sixWeeksBack, aisLogger.DefaultFileName })
        if (!File.Exists(Path.Combine(folder, name)))
          aisLogger.Clear(name);

      aisLogger.ClearLogFiles();

      Assert.False(File.Exists(Path.Combine(folder, sevenWeeksBack)));
      Assert.True(File.Exists(Path.Combine(folder, sixWeeksBack)));
      Assert.True(File.Exists(Path.Combine(folder, aisLogger.DefaultFileName)));
    }

    [Fact]
    public void FileNameHoldsYearAndTwoDigitWeek() {
      // 1 January 2024 is a Monday, so the 10th falls in week 2, padded to 02.
      Assert.Equal("AisLog_2024_02.Log", aisLogger.FileName(new DateTime(2024, 1, 10)));
    }

    [Fact]
    public void OSInfoIsNotWindowsHere() {
      // Expects a host that OSInfo doesn't report as Windows.
      Assert.False(new OSInfo().IsWindows());
    }
  }

  public class AisClientLoggerTests {
    private class PastItem : aisClientLoggerItem {
      /// <summary>
      /// Overwrites the time the base constructor stamped, so an entry can be dated in the past.
      /// </summary>
      public PastItem(DateTime time) : base(aisLogItemType.Warning, "old entry") => itemTime = time;
    }

    [Fact]
    public void EachWriteAddsEntryAndRaisesOnWriteOnce() {
      var log = new aisClientLogger();
      int raised = 0;
      log.OnWrite += (sender, item) => raised++;

      log.Write("info");
      Assert.False(log.HasError || log.HasWarning);
      log.Write("careful", aisLogItemType.Warning);
      Assert.True(log.HasWarning);
      Assert.False(log.HasError);
      log.Write(new Exception("failed"));

      Assert.True(log.HasError);
      Assert.Equal(3, raised);
      // ConvertAll and the indexer show entries in write order; Write(Exception) stores the
      // exception's Message as an error entry.
      Assert.Equal(new[] { aisLogItemType.Info, aisLogItemType.Warning, aisLogItemType.Error }, log.ConvertAll(i => i.itemType).ToArray());
      Assert.Equal("failed", log[2].message);
    }

    [Fact]
    public void ShowInConsolePrintsEachEntryWithItsOwnTime() {
      DateTime past = DateTime.Now.AddHours(-3);
      var log = new aisClientLogger { new PastItem(past) };
      log.Write("done", aisLogItemType.Success);
      var output = new StringWriter();
      TextWriter console = Console.Out;
      // Restoring the console in finally keeps a failing call from leaving later tests writing
      // into the StringWriter.
      Console.SetOut(output);
      try {
        log.ShowInConsole();
      } finally {
        Console.SetOut(console);
      }

      string[] lines = output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
      Assert.Equal($"{past.ToShortDateString()} {past.ToLongTimeString()} [w] old entry", lines[0]);
      // ShowInConsole gives a Success entry an empty tag, hence two spaces before the text, while
      // ToString shows it as [ ].
      Assert.Equal($"{log[1].itemTime.ToShortDateString()} {log[1].itemTime.ToLongTimeString()}  done", lines[1]);
    }

    [Theory]
    [InlineData(aisLogItemType.Error, "[e]")]
    [InlineData(aisLogItemType.Info, "[i]")]
    [InlineData(aisLogItemType.Warning, "[w]")]
    [InlineData(aisLogItemType.Success, "[ ]")]
    public void ItemToStringShowsTypeLetter(aisLogItemType type, string letter) {
      var item = new aisClientLoggerItem(type, "text");

      Assert.Equal($"{item.itemTime.ToShortDateString()} {item.itemTime.ToLongTimeString()} {letter} text", item.ToString());
    }
  }
}
