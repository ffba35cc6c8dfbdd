/*
 * Tests the log viewer's rules in two ways. Parsing tests feed blocks of lines straight into
 * LogParser. Other tests drive a real LogViewerForm through the Ui helper, which reaches private
 * fields and handlers by reflection. Settings are reset in the constructor because the settings
 * test saves changed values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brimelio.LogViewer.LogUtils;
using Brimelio.LogViewer.LogUtils.Controls;
using Brimelio.LogViewer.Properties;
using Xunit;

namespace Brimelio.LogViewer.Tests
{
	/// <summary>
	/// The rules that the jobs rest on: parsing, selection, search, snapping and settings.
	/// </summary>
	public class RuleTests
	{
		public RuleTests()
		{
			// xUnit creates a new instance for every test, so each test starts from default
			// settings and none sees values saved by another.
			Settings.Default.Reset();
		}

		/// <summary>
		/// The filter is set before any entry is added, and each block is then added as one entry's
		/// lines, in order.
		/// </summary>
		private static LogParser Parse(string filter, params string[][] blocks)
		{
			LogParser parser = new LogParser();
			parser.FilterString = filter;
			parser.AddEntry(null);
			foreach (string[] block in blocks)
				parser.AddEntry(block.ToList());
			return parser;
		}

		[Fact]
		public void HeadersAreTimeStampThreadAndLevelAndOtherLinesContinue()
		{
			Assert.All(new[] { "2026-12-14 08:00:01,120 [main] INFO  x", "2026-12-14 08:00:01.5 WARN x", "2026-12-14 08:00:01 ERROR", "2026-12-14 08:00:01 [worker 1] DEBUG x" },
				line => Assert.Matches(LogParser.RxEntry, line));
			Assert.All(new[] { "   at Telemetry.Send()", "System.IO.IOException: broken pipe", "2026-12-14 broken", " 2026-12-14 08:00:01 INFO x", "2026-12-14 08:00 INFO x" },
				line => Assert.DoesNotMatch(LogParser.RxEntry, line));
		}

		[Fact]
		public void LevelComesFromTheLevelWordIgnoringCase()
		{
			string[] words = { "DEBUG", "debug", "WARN", "Warning", "ERROR", "fatal", "INFO", "TRACE" };
			LogParser parser = Parse("", new[] { new[] { "before the first header" } }.Concat(words.Select(w => new[] { "2026-12-14 08:00:01 [t] " + w + " message", "  more" })).ToArray());
			// The expected types show the mapping: "Warning" gives Warning, "fatal" gives Error,
			// and INFO and TRACE give Normal, whatever the case.
			Assert.Equal(new[] { LogEntryType.Normal, LogEntryType.Debug, LogEntryType.Debug, LogEntryType.Warning, LogEntryType.Warning, LogEntryType.Error, LogEntryType.Error, LogEntryType.Normal, LogEntryType.Normal },
				parser.Script.Select(e => e.Type).ToArray());
			Assert.Equal(Enumerable.Range(0, 9).Select(i => i == 0 ? 0 : 2 * i - 1), parser.Script.Select(e => e.FirstLine));
			// 1 header-less line plus 8 entries of 2 lines each makes 17.
			Assert.Equal(17, parser.StringList.Count);
		}

		[Fact]
		public void FilterKeepsWholeEntriesWithTheTextIgnoringCase()
		{
			LogParser parser = Parse("PIPE",
				new[] { "2026-12-14 08:00:01 INFO started" },
				new[] { "2026-12-14 08:00:02 ERROR lost", "System.IO.IOException: broken pipe", "   at Send()" },
				new[] { "2026-12-14 08:00:03 INFO pipeline ready" });
			// "PIPE" matches "broken pipe" in a continuation line and "pipeline" in a header,
			// ignoring case. The first entry is dropped whole, and the kept lines are renumbered
			// from 0.
			Assert.Equal(new[] { "2026-12-14 08:00:02 ERROR lost", "System.IO.IOException: broken pipe", "   at Send()", "2026-12-14 08:00:03 INFO pipeline ready" }, parser.StringList);
			Assert.Equal(new[] { 0, 3 }, parser.Script.Select(e => e.FirstLine));
			Assert.Equal(new[] { 3, 1 }, parser.Script.Select(e => e.LineCount));
		}

		[Fact]
		public void TheLastEntryIsShownWhenTheFileEndsWithBlankLines()
		{
			// With auto refresh off, the appended text only appears after the explicit F5 refresh.
			Settings.Default.AutoRefresh = false;
			string path = Ui.WriteLog("2026-12-14 08:00:01 INFO a\n2026-12-14 08:00:02 ERROR x\n\n");
			using (Ui ui = new Ui(path))
			{
				// Only the two header lines count, not the trailing blank line.
				Assert.Equal(2, ui.View.LineCount);
				File.AppendAllText(path, "2026-12-14 08:00:03 ERROR y\n   at z\n  \n");
				ui.Key(Keys.F5);
				// The new header and "at z" bring the count to 4. The whitespace-only final line
				// is not shown.
				Assert.Equal(4, ui.View.LineCount);
				// The continuation line takes the Error type of its entry.
				Assert.Equal(LogEntryType.Error, Ui.Get<LogEntryType[]>(ui.View, "lineTypes")[3]);
			}
		}

		[Fact]
		public void SelectedTextRunsFromTheEarlierPositionInEitherDirection()
		{
			using (Ui ui = new Ui(Ui.WriteLog(JobTests.Sample)))
			{
				string expected = "r" + Environment.NewLine + "2026-12-14 08:00:01,120 [main] INFO  Service started" + Environment.NewLine + "2026-12-14 08:00:02";
				// The same span, (0,25) to (2,19), is tried with either end as the anchor.
				foreach (LogViewPosition[] ends in new[] { new[] { new LogViewPosition(0, 25), new LogViewPosition(2, 19) }, new[] { new LogViewPosition(2, 19), new LogViewPosition(0, 25) } })
				{
					Ui.Set(ui.View, "anchor", ends[0]);
					Ui.Set(ui.View, "caret", ends[1]);
					Assert.Equal(expected, ui.View.SelectedText);
				}
				// With the anchor equal to the caret there is no selection.
				Ui.Set(ui.View, "anchor", new LogViewPosition(0, 25));
				Assert.Equal("", ui.View.SelectedText);
			}
		}

		[Fact]
		public void FindHonoursMatchCaseAndSearchUp()
		{
			using (Ui ui = new Ui(Ui.WriteLog(JobTests.Sample)))
			{
				FindData find = Ui.Get<FindData>(ui.Form, "findData");
				find.Text = "MAIN";
				find.MatchCase = true;
				// F3 repeats the search with findData's current options. The case-sensitive "MAIN"
				// is not found, and Ui captures the message box text.
				ui.Key(Keys.F3);
				Assert.Equal(new[] { "'MAIN' was not found." }, ui.Messages);

				ui.Do("findToolStripMenuItem_Click", dialog =>
				{
					Ui.Type(dialog, "findWhatTextBox", "Main");
					Ui.Get<CheckBox>(dialog, "matchCaseCheckBox").Checked = false;
					Ui.Get<CheckBox>(dialog, "searchUpCheckBox").Checked = true;
					Ui.Press(dialog, "findButton");
				});
				// Searching up with case ignored leaves the caret at (2,25).
				Assert.Equal(new LogViewPosition(2, 25), Ui.Get<LogViewPosition>(ui.View, "caret"));
				// The dialog's choices are written back into the form's shared findData.
				Assert.True(find.SearchUp);
				Assert.False(find.MatchCase);
			}
		}

		[Fact]
		public void SnapsOnlyFromOneToFifteenPixelsInsideOrFromOutside()
		{
			using (Ui ui = new Ui(null))
			{
				// ShouldSnap compares 100+delta with 100. Here −40 (outside) snaps, 0 does not, 1
				// and 15 snap, and 16 does not.
				Func<int, bool> snaps = delta => (bool)Ui.Call(ui.Form, "ShouldSnap", 100 + delta, 100);
				Assert.Equal(new[] { true, false, true, true, false }, new[] { -40, 0, 1, 15, 16 }.Select(snaps));
			}
		}

		[Fact]
		public void EverySettingSurvivesARestart()
		{
			Settings s = Settings.Default;
			s.DisplayFont = new Font("Arial", 11f, FontStyle.Bold);
			s.NormalColor = Color.Navy;
			s.DebugColor = Color.Silver;
			s.WarningColor = Color.Olive;
			s.ErrorColor = Color.Maroon;
			s.LastLogFileName = "/var/log/app/x.log";
			s.WindowLocation = new Point(11, 22);
			s.WindowSize = new Size(900, 700);
			s.WindowState = FormWindowState.Maximized;
			s.FilterHistory = new ArrayList { "b", "a" };
			s.FilterToolStripLocation = new Point(200, 25);
			s.AutoRefresh = false;
			s.SnapToEdges = false;
			// Save and then Reload reads the stored values back as a new run would.
			s.Save();
			s.Reload();
			Assert.Equal(new object[] { new Font("Arial", 11f, FontStyle.Bold), Color.Navy, Color.Silver, Color.Olive, Color.Maroon, "/var/log/app/x.log", new Point(11, 22), new Size(900, 700), FormWindowState.Maximized, new Point(200, 25), false, false },
				new object[] { s.DisplayFont, s.NormalColor, s.DebugColor, s.WarningColor, s.ErrorColor, s.LastLogFileName, s.WindowLocation, s.WindowSize, s.WindowState, s.FilterToolStripLocation, s.AutoRefresh, s.SnapToEdges });
			// FilterHistory is an ArrayList, so its elements are checked separately, in order.
			Assert.Equal(new object[] { "b", "a" }, s.FilterHistory.Cast<object>());
		}
	}
}
