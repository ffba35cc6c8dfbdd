using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brimelio.LogViewer.LogUtils.Controls;
using Brimelio.LogViewer.Properties;
using Xunit;

namespace Brimelio.LogViewer.Tests
{
	/// <summary>
	/// One test for each job in jobs.md, through LogViewerForm as Program creates it.
	/// </summary>
	public class JobTests
	{
		public const string Sample =
			"preamble before any header\n" +
			"2026-12-14 08:00:01,120 [main] INFO  Service started\n" +
			"2026-12-14 08:00:02,005 [main] DEBUG Reading settings from app.ini\n" +
			"2026-12-14 08:00:03.500 [worker-1] WARN Disk space low: 4% free\n" +
			"2026-12-14 08:00:04 ERROR Connection lost\n" +
			"System.IO.IOException: broken pipe\n" +
			"   at Telemetry.Send()\n";

		public JobTests()
		{
			Settings.Default.Reset();
		}

		private static LogViewPosition Caret(Ui ui)
		{
			return Ui.Get<LogViewPosition>(ui.View, "caret");
		}

		[Fact]
		public void Job01_StartsAtTheSavedPlaceWithOrWithoutALog()
		{
			Settings.Default.WindowLocation = new Point(120, 130);
			Settings.Default.WindowSize = new Size(700, 500);
			using (Ui ui = new Ui(null))
			{
				Assert.Equal(new Rectangle(120, 130, 700, 500), ui.Form.Bounds);
				Assert.Equal(0, ui.View.LineCount);
				Assert.Equal("", ui.Status("filename"));
			}

			string missing = Path.Combine(Path.GetTempPath(), "no-such-dir", "missing.log");
			string title = null;
			using (Ui ui = new Ui(missing, dialog => { title = dialog.Text; Ui.Close(dialog); }))
			{
				Assert.Equal("File Not Found", title);
				Assert.Equal(new[] { "Error locating log file '" + missing + "'." }, ui.Messages);
				Assert.Equal("Failed to open file \"" + missing + "\".", ui.Status("filename"));
			}
		}

		[Fact]
		public void Job02_LoadsAndShowsEntriesInTheirColours()
		{
			string path = Ui.WriteLog(Sample);
			using (Ui ui = new Ui(path))
			{
				Assert.Equal(7, ui.View.LineCount);
				Color[] expected = { Color.Black, Color.Black, Color.Gray, Color.DarkOrange, Color.Red, Color.Red, Color.Red };
				Assert.Equal(expected.Select(c => c.ToArgb()), Enumerable.Range(0, 7).Select(i => ((Color)Ui.Call(ui.View, "LineColor", i)).ToArgb()));
				Assert.Equal(6, Caret(ui).Line);
				Assert.Equal("\"" + path + "\"", ui.Status("filename"));
				Assert.Equal("7", ui.Status("lines"));
				Assert.Equal(File.GetLastWriteTime(path).ToString(), ui.Status("modified"));
				Assert.Equal(Sample.Length.ToString("f2") + " Bytes", ui.Status("size") + " " + ui.Status("units"));
			}

			using (Ui ui = new Ui(Ui.WriteLog(new string('x', 3071) + "\n")))
				Assert.Equal("3.00 KB", ui.Status("size") + " " + ui.Status("units"));

			using (Ui ui = new Ui(Ui.WriteLog("")))
			{
				Assert.Equal(0, ui.View.LineCount);
				Assert.Equal("0", ui.Status("lines"));
			}
		}

		[Fact]
		public void Job03_OpenDialogStartsInTheLastFolderAndLoadsTheChosenLog()
		{
			string last = Ui.WriteLog("x");
			string chosen = Ui.WriteLog(Sample);
			Settings.Default.LastLogFileName = last;
			using (Ui ui = new Ui(null))
			{
				OpenFileDialog open = Ui.Get<OpenFileDialog>(ui.Form, "openFileDialog");
				Assert.Equal(Path.GetDirectoryName(last), open.InitialDirectory);
				ui.Expect(dialog =>
				{
					Ui.Get<ComboBox>(open, "fileNameComboBox").Text = chosen;
					dialog.BeginInvoke((Action)Ui.Get<Button>(open, "openSaveButton").PerformClick);
				});
				ui.Key(Keys.Control | Keys.O);
				Assert.Equal(7, ui.View.LineCount);
				Assert.Equal("\"" + chosen + "\"", ui.Status("filename"));
				Assert.Equal(chosen, Settings.Default.LastLogFileName);
			}
		}

		[Fact]
		public void Job04_RefreshReadsAppendedTextAndReloadsAShrunkFile()
		{
			Settings.Default.AutoRefresh = false;
			string path = Ui.WriteLog(Sample);
			using (Ui ui = new Ui(path))
			{
				File.AppendAllText(path, "2026-12-14 08:00:05 INFO Reconnected\n   after 3 tries\n");
				ui.Key(Keys.F5);
				Assert.Equal(9, ui.View.LineCount);
				Assert.Equal(LogUtils.LogEntryType.Normal, Ui.Get<LogUtils.LogEntryType[]>(ui.View, "lineTypes")[8]);

				File.WriteAllText(path, "2026-12-14 09:00:00 ERROR Restarted\n");
				ui.Do("refreshToolStripButton_Click");
				Assert.Equal(1, ui.View.LineCount);

				File.WriteAllText(path, "");
				ui.Do("refreshToolStripButton_Click");
				Assert.Equal(0, ui.View.LineCount);
			}

			using (Ui ui = new Ui(null))
			{
				string title = null;
				ui.Do("refreshToolStripButton_Click", dialog => { title = dialog.Text; Ui.Close(dialog); });
				Assert.Equal("Open Log File", title);
			}
		}

		[Fact]
		public void Job05_AutoRefreshFollowsTheFileOnlyWhileOn()
		{
			string path = Ui.WriteLog(Sample);
			using (Ui ui = new Ui(path))
			{
				ToolStripButton button = Ui.Get<ToolStripButton>(ui.Form, "autoRefreshToolStripButton");
				Assert.True(button.Checked);
				File.AppendAllText(path, "2026-12-14 08:00:05 WARN Retrying\n");
				Assert.True(ui.PumpUntil(() => ui.View.LineCount == 8));

				ui.Key(Keys.Control | Keys.U);
				Assert.False(button.Checked);
				File.AppendAllText(path, "2026-12-14 08:00:06 INFO Done\n");
				ui.Pump(1500);
				Assert.Equal(8, ui.View.LineCount);
			}
			Settings.Default.Reload();
			Assert.False(Settings.Default.AutoRefresh);

			// Deleted while off, made again once on: the new file is loaded on the form's thread.
			using (Ui ui = new Ui(path))
			{
				File.Delete(path);
				ui.Pump(500);
				ui.Key(Keys.Control | Keys.U);
				File.WriteAllText(path, "2026-12-14 09:00:00 ERROR Restarted\n");
				Assert.True(ui.PumpUntil(() => ui.View.LineCount == 1));
			}
		}

		[Fact]
		public void Job06_CopyPutsTheSelectionOnTheClipboard()
		{
			using (Ui ui = new Ui(Ui.WriteLog(Sample)))
			{
				ToolStripMenuItem copy = Ui.Get<ToolStripMenuItem>(ui.Form, "copyToolStripMenuItem");
				Clipboard.SetText("before");
				ui.Do("copyToolStripButton_Click");
				Ui.Call(ui.Form, "contextMenuStrip_Opening", null, new CancelEventArgs());
				Assert.False(copy.Enabled);
				Assert.Equal("before", Clipboard.GetText());

				ui.ViewKey(Keys.Up);
				ui.ViewKey(Keys.End | Keys.Shift);
				ui.ViewKey(Keys.C | Keys.Control);
				Assert.Equal("System.IO.IOException: broken pipe", Clipboard.GetText());
				Ui.Call(ui.Form, "contextMenuStrip_Opening", null, new CancelEventArgs());
				Assert.True(copy.Enabled);

				ui.ViewKey(Keys.Home | Keys.Control | Keys.Shift);
				ui.Do("copyToolStripButton_Click");
				Assert.Equal(string.Join(Environment.NewLine, Sample.Split('\n').Take(5)) + Environment.NewLine, Clipboard.GetText());
			}
		}

		[Fact]
		public void Job07_FindNextAndPreviousWrapRoundAndSayNotFound()
		{
			using (Ui ui = new Ui(Ui.WriteLog(Sample)))
			{
				ui.Do("findToolStripMenuItem_Click", dialog =>
				{
					Ui.Type(dialog, "findWhatTextBox", "MAIN");
					Ui.Press(dialog, "findButton");
				});
				Assert.Equal(new LogViewPosition(1, 29), Caret(ui));
				Assert.Equal("main", ui.View.SelectedText);

				ui.Key(Keys.F3);
				Assert.Equal(2, Caret(ui).Line);
				ui.Key(Keys.F3);
				Assert.Equal(1, Caret(ui).Line);
				ui.Key(Keys.F3 | Keys.Control);
				Assert.Equal(new LogViewPosition(2, 25), Caret(ui));

				string seeded = null;
				ui.Do("findToolStripMenuItem_Click", dialog =>
				{
					seeded = Ui.Get<TextBox>(dialog, "findWhatTextBox").Text;
					Ui.Type(dialog, "findWhatTextBox", "no such text");
					Ui.Press(dialog, "findButton");
				});
				Assert.Equal("main", seeded);
				Assert.Equal(new[] { "'no such text' was not found." }, ui.Messages);
			}
		}

		[Fact]
		public void Job08_GoToLineRefusesWhatIsOutOfRangeAndCentresTheLine()
		{
			string log = string.Concat(Enumerable.Range(1, 200).Select(i => "2026-12-14 08:00:00 INFO line " + i + "\n"));
			using (Ui ui = new Ui(Ui.WriteLog(log)))
			{
				Form first = null, last = null;
				foreach (string text in new[] { "0", "201", "abc" })
					ui.Expect(d => { first = first ?? d; Ui.Type(d, "lineNumberTextBox", text); Ui.Press(d, "okButton"); }, Ui.Close);
				ui.Expect(d => { last = d; Ui.Type(d, "lineNumberTextBox", "100"); Ui.Press(d, "okButton"); });
				ui.Key(Keys.Control | Keys.G);

				Assert.Same(first, last);

				Assert.Equal(3, ui.Messages.Count);
				Assert.All(ui.Messages, m => Assert.Equal("Enter a line number from 1 to 200.", m));
				Assert.Equal(new LogViewPosition(99, 0), Caret(ui));
				Assert.Equal(99, ui.View.CenterVisibleLine);
			}
		}

		[Fact]
		public void Job09_FilterShowsMatchingEntriesAndKeepsItsHistory()
		{
			string path = Ui.WriteLog(Sample);
			using (Ui ui = new Ui(path))
			{
				ToolStripComboBox combo = Ui.Get<ToolStripComboBox>(ui.Form, "filterToolStripComboBox");
				combo.Text = "connection";
				ui.Key(Keys.Control | Keys.Y);
				Assert.Equal(3, ui.View.LineCount);

				combo.Text = "main";
				Ui.Call(ui.Form, "filterToolStripComboBox_KeyUp", null, new KeyEventArgs(Keys.Enter));
				ui.Pump();
				Assert.Equal(2, ui.View.LineCount);
				Assert.Equal(new object[] { "main", "connection" }, combo.Items.Cast<object>());

				combo.SelectedIndex = 1;
				ui.Pump();
				Assert.Equal(3, ui.View.LineCount);

				ui.Key(Keys.Control | Keys.L);
				Assert.Equal(7, ui.View.LineCount);
				Assert.Equal("", ui.Form.FilterString);
			}

			using (Ui ui = new Ui(path))
			{
				ToolStripComboBox combo = Ui.Get<ToolStripComboBox>(ui.Form, "filterToolStripComboBox");
				Assert.Equal(new object[] { "main", "connection" }, combo.Items.Cast<object>());
				ui.Key(Keys.Control | Keys.H);
				Assert.Empty(combo.Items);
			}
		}

		[Fact]
		public void Job10_ClearLogFileTruncatesItAndEmptiesTheView()
		{
			string path = Ui.WriteLog(Sample);
			using (Ui ui = new Ui(path))
			{
				ToolStripMenuItem clear = Ui.Get<ToolStripMenuItem>(ui.Form, "clearToolStripMenuItem");
				Ui.Call(ui.Form, "contextMenuStrip_Opening", null, new CancelEventArgs());
				Assert.True(clear.Enabled);

				ui.Do("clearToolStripMenuItem_Click");
				Assert.Equal(0, new FileInfo(path).Length);
				Assert.Equal(0, ui.View.LineCount);
				Ui.Call(ui.Form, "contextMenuStrip_Opening", null, new CancelEventArgs());
				Assert.False(clear.Enabled);
			}
		}

		[Fact]
		public void Job11_EmailHandsTheLogToTheMailProgram()
		{
			MAPI mapi = new MAPI();
			mapi.AddAttachment(Ui.WriteLog(Sample));
			Assert.Equal(0, mapi.SendMailPopup("Emailing: test.log", "Attached"));

			mapi = new MAPI();
			mapi.AddAttachment(Path.Combine(Path.GetTempPath(), "no-such-dir", "missing.log"));
			Assert.Equal(11, mapi.SendMailPopup("Emailing: missing.log", "Attached"));
		}

		[Fact]
		public void Job12_PreferencesSaveOnOkAndKeepTheSettingsOnCancel()
		{
			Settings.Default.DisplayFont = new Font("Arial", 12f);
			Settings.Default.ErrorColor = Color.Blue;
			using (Ui ui = new Ui(Ui.WriteLog(Sample)))
			{
				Assert.Equal(Color.Blue.ToArgb(), ((Color)Ui.Call(ui.View, "LineColor", 4)).ToArgb());
				ui.Expect(dialog =>
				{
					Ui.Press(dialog, "defaultsButton");
					Ui.Press(dialog, "okButton");
				});
				ui.Key(Keys.Control | Keys.R);
				Settings.Default.Reload();
				Assert.Equal(Color.Red, Settings.Default.ErrorColor);
				Assert.Equal(new Font("Courier New", 8.25f), Settings.Default.DisplayFont);
				Assert.Equal(7, ui.View.LineCount);
				Assert.Equal(Color.Red.ToArgb(), ((Color)Ui.Call(ui.View, "LineColor", 4)).ToArgb());
				Assert.Equal(new Font("Courier New", 8.25f), ui.View.Font);

				ui.Do("preferencesToolStripButton_Click", dialog =>
				{
					Ui.Get<RichTextBox>(dialog, "errorRichTextBox").ForeColor = Color.Green;
					Ui.Press(dialog, "cancelButton");
				});
				Assert.Equal(Color.Red, Settings.Default.ErrorColor);
			}
		}

		[Fact]
		public void Job13_AboutShowsNameVersionAndCopyright()
		{
			using (Ui ui = new Ui(null))
			{
				string[] shown = null;
				ui.Do("aboutToolStripMenuItem_Click", dialog =>
				{
					shown = new[] { "productLabel", "versionLabel", "copyrightLabel" }.Select(l => Ui.Get<Label>(dialog, l).Text).ToArray();
					Ui.Press(dialog, "okButton");
				});
				Assert.Equal(new[] { "LogViewer", "Version 1.0.0.0", "Copyright © Brimelio 2026" }, shown);
			}
		}

		[Fact]
		public void Job14_WindowPlacementIsSavedAndSnapsToTheWorkAreaEdges()
		{
			Rectangle area;
			using (Ui ui = new Ui(null))
			{
				area = Screen.FromControl(ui.Form).WorkingArea;
				ui.Form.Bounds = new Rectangle(area.Left + 8, area.Top + 200, 700, 500);
				Ui.Call(ui.Form, "OnResizeEnd", EventArgs.Empty);
				Assert.Equal(new Point(area.Left, area.Top + 200), ui.Form.Location);

				Settings.Default.SnapToEdges = false;
				ui.Form.Location = new Point(area.Left + 8, area.Top + 210);
				Ui.Call(ui.Form, "OnResizeEnd", EventArgs.Empty);
				Assert.Equal(area.Left + 8, ui.Form.Left);
				ToolStrip filter = Ui.Get<ToolStrip>(ui.Form, "filterToolStrip");
				filter.Location = new Point(300, 25);
			}
			Settings.Default.Reload();
			Assert.Equal(new Point(area.Left + 8, area.Top + 210), Settings.Default.WindowLocation);
			Assert.Equal(new Size(700, 500), Settings.Default.WindowSize);
			Assert.Equal(new Point(300, 25), Settings.Default.FilterToolStripLocation);

			using (Ui ui = new Ui(null))
				Assert.Equal(Settings.Default.WindowLocation, ui.Form.Location);
		}
	}
}
