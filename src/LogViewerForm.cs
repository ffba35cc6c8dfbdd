/*
 * Shows a text log file in a LogView control, groups its lines into entries and follows the file
 * as it grows. LoadLogFile opens the file with a shared read stream. The BackgroundWorker's DoWork
 * then groups lines into entries on a LogParser, and RunWorkerCompleted hands the parser's lists
 * to the view and points a FileSystemWatcher at the file. The open StreamReader's position and the
 * parser are kept between calls, so UpdateLogView (run by F5 or by a watcher Changed event
 * marshalled through the captured SynchronizationContext) parses only lines appended since the
 * last read. CloseLogFile runs before every new load: it drops the reader and parser and detaches
 * the watcher handlers that RunWorkerCompleted attaches again.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using Brimelio.LogViewer.LogUtils.Controls;

namespace Brimelio.LogViewer
{
	public class LogViewerForm : Form
	{
		/// <summary>
		/// Units for the size label, in ascending order. The size code divides by 1024 and steps to
		/// the next member with ++, so the order of these members is the scale.
		/// </summary>
		public enum SizeUnits
		{
			Bytes,
			KB,
			MB,
			GB,
			TB
		}

		/// <summary>
		/// File name used beside the executing assembly when no path has been set.
		/// </summary>
		private const string DEFAULT_LOG_FILENAME = "log.txt";
		private const int SnapDist = 15; // edge proximity distance (pixels)
		/// <summary>
		/// Captured in the constructor, so it belongs to the thread that builds the form. The
		/// watcher handler uses it to run UI work on that thread.
		/// </summary>
		private SynchronizationContext syncContext;

		private FileInfo fileInfo;
		/// <summary>
		/// Stays open after a load with its position at the end of what was read, which is what
		/// lets UpdateLogView continue from there.
		/// </summary>
		private StreamReader logReader;
		FileSystemWatcher fsWatcher = new FileSystemWatcher();

		/// <summary>
		/// Collects parsed entries and is handed to the view. It is null after CloseLogFile, and
		/// also when a load found an empty stream.
		/// </summary>
		private LogUtils.LogParser parser;
		/// <summary>
		/// Holds the search text between Find, FindNext and FindPrevious, so F3 repeats the last
		/// search.
		/// </summary>
		private FindData findData = new FindData();

		/// <summary>
		/// Win32 call that stops painting of one window until it is called again with IntPtr.Zero.
		/// Every finally block in this form releases it that way.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern bool LockWindowUpdate(IntPtr hWndLock);


		#region Properites

		public string LogPath
		{
			get { return fileInfo == null ? "" : fileInfo.FullName; }
			// Null or empty clears the file, and the getter then returns "". A later LoadLogFile
			// falls back to the default file name.
			set { fileInfo = string.IsNullOrEmpty(value) ? null : new System.IO.FileInfo(value); }
		}

		private string filterString = "";
		public string FilterString
		{
			get { return filterString; }
			set { filterString = value; }
		}

		#endregion


		#region Methods

		public LogViewerForm()
		{
			// Must be read before anything else so the captured context is the UI thread's. The
			// constructor is expected to run on that thread.
			syncContext = SynchronizationContext.Current;
			InitializeComponent();
		}

		public LogViewerForm(string logPath)
			: this()
		{
			// Only records the path. LogViewerForm_Load starts the actual load once the form
			// exists.
			this.LogPath = logPath;
		}

		private void CloseLogFile()
		{
			if (logReader != null)
			{
				logReader.Close();
				logReader = null;
			}

			if (parser != null)
			{
				// Clears the parser's lists before dropping it, because the view was given these
				// same lists by SetData.
				parser.StringList.Clear();
				parser.Script.Clear();
				parser = null;
			}

			// Detaching here pairs with the attaching in RunWorkerCompleted. Because every load
			// passes through this method first, each event keeps a single subscription.
			fsWatcher.EnableRaisingEvents = false;
			fsWatcher.Created -= fsWatcher_Changed;
			fsWatcher.Deleted -= fsWatcher_Changed;
			fsWatcher.Changed -= fsWatcher_Changed;

			logView.Clear();
		}

		private void LoadLogFile(bool bBackground)
		{
			string path = "";
			double iSize = 0.0;
			SizeUnits iUnit = SizeUnits.Bytes;

			try
			{
				// With no path set, falls back to log.txt in the directory of the executing
				// assembly.
				if (fileInfo == null)
				{
					path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
					fileInfo = new FileInfo(Path.Combine(path, DEFAULT_LOG_FILENAME));
				}

				if (!fileInfo.Exists)
				{
					filenameToolStripStatusLabel.Text = string.Format("Failed to open file \"{0}\".", fileInfo.FullName);
					linesToolStripStatusLabel.Text = "0";
					modifiedToolStripStatusLabel.Text = "";
					sizeToolStripStatusLabel.Text = "0";
					unitsToolStripStatusLabel.Text = SizeUnits.KB.ToString();
					// Repaints the reset status bar before the modal box appears. The finally
					// block still runs after the return below.
					this.Update();

					MessageBox.Show(this, "Error locating log file '" + fileInfo.FullName + "'.", "File Not Found",
						MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					return;
				}

				Cursor = Cursors.WaitCursor;

				// Releases the previous reader, parser and watcher before the new stream is
				// opened.
				CloseLogFile();

				// FileShare.ReadWrite lets the process that writes the log keep the file open and
				// append while it is read here. Byte-order-mark detection is on, with the system
				// default encoding as the fallback.
				logReader = new StreamReader(new FileStream(fileInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), System.Text.Encoding.Default, true);
				iSize = logReader.BaseStream.Length;
				iUnit = SizeUnits.Bytes;
				// Example: 1,536,000 bytes becomes 1500 after one division (KB), then 1.46 after a
				// second (MB), so the labels show "1.46" and "MB".
				while (iSize >= 1024) { iSize /= 1024.0; iUnit++; }
				sizeToolStripStatusLabel.Text = iSize.ToString("f2");
				unitsToolStripStatusLabel.Text = iUnit.ToString();

				loadProgressBar.Style = ProgressBarStyle.Marquee;
				loadProgressBar.Visible = true;

				this.filenameToolStripStatusLabel.Text = "Loading log \"" + fileInfo.FullName + "\" ...";
				this.Update();

				if (bBackground)
				{
					// The toolbars stay disabled until the finally block of RunWorkerCompleted
					// turns them back on.
					toolStrip.Enabled = filterToolStrip.Enabled = false;
					loadLogBackgroundWorker.RunWorkerAsync();
				}
				else
				{
					// The synchronous path calls both handlers directly with null arguments.
					// DoWork then skips its cancellation checks, and the completed handler skips
					// its cancel and error branch.
					loadLogBackgroundWorker_DoWork(null, null);
					loadLogBackgroundWorker_RunWorkerCompleted(null, null);
				}
			}
			catch (Exception ex)
			{
				filenameToolStripStatusLabel.Text = string.Format("Failed to open file \"{0}\".", fileInfo.FullName);
				linesToolStripStatusLabel.Text = "0";
				modifiedToolStripStatusLabel.Text = "";
				sizeToolStripStatusLabel.Text = "0";
				unitsToolStripStatusLabel.Text = SizeUnits.KB.ToString();

				MessageBox.Show(this, "Error reading log file '" + fileInfo.FullName + "'. (" + ex + ")", "Error Reading Log",
					MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			}
			finally
			{
				// In the background case this runs as soon as the worker starts. The wait cursor
				// therefore covers only opening the file, and RunWorkerCompleted resets the cursor
				// again.
				LockWindowUpdate(IntPtr.Zero);
				Cursor = Cursors.Default;
				Update();
			}
		}

		/// <summary>
		/// When started by RunWorkerAsync this runs on a worker thread and reads logReader and
		/// builds parser there. The UI must not touch either until RunWorkerCompleted.
		/// </summary>
		private void loadLogBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker bw = sender as BackgroundWorker;
			List<string> block = null;

			if (e != null)
			{
				if (bw != null)
				{
					if (bw.CancellationPending == true)
					{
						e.Cancel = true;
						return;
					}
				}
			}

			// An empty file or a finished stream leaves parser null, which RunWorkerCompleted
			// treats as an empty view.
			if (logReader == null || logReader.EndOfStream)
				return;

			parser = new LogUtils.LogParser();
			if (!string.IsNullOrEmpty(this.FilterString))
				parser.FilterString = this.FilterString;

			while (true)
			{
				if (e != null)
				{
					if (bw != null)
					{
						if (bw.CancellationPending == true)
						{
							e.Cancel = true;
							break;
						}
					}
				}

				// Trailing whitespace is trimmed, and lines that end up empty are skipped without
				// breaking the current block.
				string line = logReader.ReadLine().TrimEnd();
				if (!string.IsNullOrEmpty(line))
				{
					// A line matching RxEntry starts a new entry. The block built so far is
					// flushed first, and on the first match that block is still null.
					if (LogUtils.LogParser.RxEntry.IsMatch(line))
					{
						parser.AddEntry(block);
						block = new List<string>() { line };
					}
					else
					{
						// A line that does not match is a continuation of the current entry. If it
						// comes before any header, it starts a block of its own.
						if (block != null)
							block.Add(line);
						else
							block = new List<string>() { line };
					}
				}

				// On last block add it
				if (logReader.Peek() < 0)
					parser.AddEntry(block);

				// Peek above has already flushed the final block. Leaving the loop here stops
				// ReadLine from being reached past the end of the stream.
				if (logReader.EndOfStream)
					break;
			}

			if (e != null)
			{
				if (bw != null)
				{
					if (bw.CancellationPending == true)
					{
						e.Cancel = true;
					}
				}
			}
		}

		private void loadLogBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Switches the bar from marquee to a percentage display on the first report.
			if (loadProgressBar.Style != ProgressBarStyle.Continuous)
				loadProgressBar.Style = ProgressBarStyle.Continuous;
			loadProgressBar.Value = e.ProgressPercentage;
		}

		private void loadLogBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				loadProgressBar.Style = ProgressBarStyle.Continuous;
				loadProgressBar.Value = loadProgressBar.Maximum;
				loadProgressBar.Visible = false;

				if (e != null)
				{
					// A cancelled or failed load releases the file and resets the labels.
					// RunWorkerCompleted does not attach the watcher again in that case.
					if (e.Cancelled || e.Error != null)
					{
						CloseLogFile();

						if (e.Error != null)
						{
							filenameToolStripStatusLabel.Text = string.Format("Failed to open file \"{0}\".", fileInfo.FullName);

							MessageBox.Show(this, "Error reading log file '" + fileInfo.FullName + "'. (" + e.Error + ")", "Error Reading Log",
								MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
						}
						else
						{
							filenameToolStripStatusLabel.Text = "";
						}
						linesToolStripStatusLabel.Text = "0";
						modifiedToolStripStatusLabel.Text = "";
						sizeToolStripStatusLabel.Text = "0";
						unitsToolStripStatusLabel.Text = SizeUnits.KB.ToString();
						return;
					}
				}

				// Freezes painting of the view while its data is replaced and it scrolls to the
				// end. The finally block releases it.
				LockWindowUpdate(logView.Handle);

				if (parser == null)
					logView.Clear();
				else
				{
					logView.SetData(parser.StringList, parser.Script);
					logView.GoToLastLine();
				}

				filenameToolStripStatusLabel.Text = "\"" + fileInfo.FullName + "\"";
				linesToolStripStatusLabel.Text = logView.LineCount.ToString();
				modifiedToolStripStatusLabel.Text = File.GetLastWriteTime(fileInfo.FullName).ToString();

				// Watches only this one file in its directory, so events for other files in that
				// directory are not raised.
				fsWatcher.Path = fileInfo.DirectoryName;
				fsWatcher.Filter = fileInfo.Name;
				// Creating or deleting this one file name raises Created or Deleted, and size and
				// write-time changes to it raise Changed.
				fsWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.Size | NotifyFilters.LastWrite;
				fsWatcher.Created += fsWatcher_Changed;
				fsWatcher.Deleted += fsWatcher_Changed;
				fsWatcher.Changed += fsWatcher_Changed;
				fsWatcher.EnableRaisingEvents = true;

				// Kept in memory here. It is written to disk with the other settings when the form
				// closes.
				Properties.Settings.Default.LastLogFileName = fileInfo.FullName;
			}
			catch (Exception ex)
			{
				filenameToolStripStatusLabel.Text = string.Format("Failed to open file \"{0}\".", fileInfo.FullName);
				linesToolStripStatusLabel.Text = "0";
				modifiedToolStripStatusLabel.Text = "";
				sizeToolStripStatusLabel.Text = "0";
				unitsToolStripStatusLabel.Text = SizeUnits.KB.ToString();

				MessageBox.Show(this, "Error reading log file '" + fileInfo.FullName + "'. (" + ex + ")", "Error Reading Log",
					MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			}
			finally
			{
				LockWindowUpdate(IntPtr.Zero);
				toolStrip.Enabled = filterToolStrip.Enabled = true;
				Cursor = Cursors.Default;
				Update();
			}
		}

		/// <summary>
		/// Appends the lines written since the last read to the existing parser and refreshes the
		/// view and status labels. It must run on the UI thread.
		/// </summary>
		private void UpdateLogView()
		{
			double iSize = 0.0;
			SizeUnits iUnit = SizeUnits.Bytes;
			List<string> block = null;

			try
			{
				Cursor = Cursors.AppStarting;

				if (logReader == null)
				{
					// With no file open, refresh falls back to asking the user for a file.
					openToolStripButton_Click(null, null);
					return;
				}

				// Reuses the existing parser so the new entries add to the ones already held. A
				// new parser is created only after a close.
				if (parser == null)
					parser = new LogUtils.LogParser();
				if (!string.IsNullOrEmpty(this.FilterString))
					parser.FilterString = this.FilterString;

				if (logReader.BaseStream.Length == 0)
				{
					// File maybe got cleared
					LoadLogFile(true);
					return;
				}
				else if (logReader.BaseStream.Position > logReader.BaseStream.Length)
				{
					// File maybe got cleared
					LoadLogFile(true);
					return;
				}

				// The block starts null on every call, so continuation lines read before any new
				// header line become an entry of their own.
				while (!logReader.EndOfStream)
				{
					string line = logReader.ReadLine().TrimEnd();
					if (!string.IsNullOrEmpty(line))
					{
						if (LogUtils.LogParser.RxEntry.IsMatch(line))
						{
							parser.AddEntry(block);
							block = new List<string>() { line };
						}
						else
						{
							if (block != null)
								block.Add(line);
							else
								block = new List<string>() { line };
						}
					}

					// On last block add it
					if (logReader.Peek() < 0)
					{
						parser.AddEntry(block);
						break;
					}
				}

				LockWindowUpdate(logView.Handle);
				logView.SetData(parser.StringList, parser.Script);
				logView.GoToLastLine();

				linesToolStripStatusLabel.Text = logView.LineCount.ToString();
				modifiedToolStripStatusLabel.Text = File.GetLastWriteTime(fileInfo.FullName).ToString();

				// Uses the same 1024-step unit scaling as LoadLogFile.
				iSize = logReader.BaseStream.Length;
				iUnit = SizeUnits.Bytes;
				while (iSize >= 1024) { iSize /= 1024.0; iUnit++; }
				sizeToolStripStatusLabel.Text = iSize.ToString("f2");
				unitsToolStripStatusLabel.Text = iUnit.ToString();
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				LockWindowUpdate(IntPtr.Zero);
				Cursor = Cursors.Default;
			}
		}

		private void CopyTextToClipboard()
		{
			// Nothing is copied when the selection is empty, so the clipboard keeps its previous
			// content.
			if (!string.IsNullOrEmpty(logView.SelectedText))
				Clipboard.SetText(logView.SelectedText);
		}

		#endregion

		#region Events

		private void LogViewerForm_Load(object sender, EventArgs e)
		{
			this.Location = Properties.Settings.Default.WindowLocation;
			// A maximized window keeps its default size, and a saved minimized state is not
			// restored. The window never opens minimized.
			if (Properties.Settings.Default.WindowState != FormWindowState.Maximized)
				this.Size = Properties.Settings.Default.WindowSize;
			if (Properties.Settings.Default.WindowState != FormWindowState.Minimized)
				this.WindowState = Properties.Settings.Default.WindowState;

			if (!string.IsNullOrEmpty(Properties.Settings.Default.LastLogFileName))
				openFileDialog.InitialDirectory = Path.GetDirectoryName(Properties.Settings.Default.LastLogFileName);

			// The history is null on first run, so an empty list is created before its items are
			// copied into the combo box.
			if (Properties.Settings.Default.FilterHistory == null)
				Properties.Settings.Default.FilterHistory = new System.Collections.ArrayList();
			this.filterToolStripComboBox.Items.AddRange(Properties.Settings.Default.FilterHistory.ToArray());

			// Loads only when the constructor was given a path.
			if (fileInfo != null)
				LoadLogFile(true);
		}

		/// <summary>
		/// KeyPreview is set to true, so these shortcuts reach the form before the focused control.
		/// Ctrl with F3 searches backwards, and F3 alone searches forwards.
		/// </summary>
		private void LogViewerForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Control == true)
			{
				switch (e.KeyCode)
				{
					case Keys.O: // Open
						openToolStripButton_Click(null, null);
						break;
					case Keys.U: // AutoRefresh
						autoRefreshToolStripButton_Click(null, null);
						break;

					case Keys.F: // Find
						findToolStripMenuItem_Click(null, null);
						break;

					case Keys.F3: // Find Previous
						findPreviousToolStripMenuItem_Click(null, null);
						break;

					case Keys.G: // Goto Line
						goToLineToolStripMenuItem_Click(null, null);
						break;

					case Keys.M: // Email Log File
						emailToolStripButton_Click(null, null);
						break;

					case Keys.R: // Preferences
						preferencesToolStripButton_Click(null, null);
						break;

					case Keys.I: // Filter
						filterToolStripComboBox.SelectAll();
						filterToolStripComboBox.Focus();
						break;
					case Keys.L: // Clear Filter
						filterClearToolStripButton_Click(null, null);
						break;
					case Keys.Y: // Apply Filter
						filterApplyToolStripButton_Click(null, null);
						break;
					case Keys.H: // Clear History
						filterClearHistoryToolStripButton_Click(null, null);
						break;
				}
			}
			else
			{
				switch (e.KeyCode)
				{
					case Keys.F3: // Find Next
						findNextToolStripMenuItem_Click(null, null);
						break;
					case Keys.F5: // Refresh
						refreshToolStripButton_Click(null, null);
						break;
				}
			}
		}

		/// <summary>
		/// Runs on a watcher thread. Send blocks that thread until the UI thread has run the
		/// delegate, so form state is only touched on the UI thread.
		/// </summary>
		private void fsWatcher_Changed(object sender, FileSystemEventArgs e)
		{
			if (!Properties.Settings.Default.AutoRefresh)
				return;

			// Events that arrive during a background load are dropped. Its completion shows the
			// file as it was when it was read.
			if (this.loadLogBackgroundWorker.IsBusy)
				return;

			try
			{
				if (e.ChangeType == WatcherChangeTypes.Created)
				{
					syncContext.Send(state => { LoadLogFile(true); }, null);
				}
				else if (e.ChangeType == WatcherChangeTypes.Deleted)
				{
					syncContext.Send(state => { CloseLogFile(); }, null);
				}
				else if (e.ChangeType == WatcherChangeTypes.Changed)
				{
					syncContext.Send(state => { 
						UpdateLogView(); // Directly call this from the MAIN thread 
					}, null);
				}
			}
			catch (Exception ex)
			{
				// Any exception from the marshalled call is caught and dropped here, so it does
				// not reach the watcher's thread.
				ex.ToString();
			}
		}

		private void openToolStripButton_Click(object sender, EventArgs e)
		{
			if (this.loadLogBackgroundWorker.IsBusy)
				return;

			if (DialogResult.OK == openFileDialog.ShowDialog())
			{
				// Closes first so the old reader and watcher are released before the path changes.
				CloseLogFile();

				LogPath = openFileDialog.FileName;
				LoadLogFile(true);
			}
		}

		private void refreshToolStripButton_Click(object sender, EventArgs e)
		{
			if (this.loadLogBackgroundWorker.IsBusy)
				return;

			UpdateLogView();
		}

		private void autoRefreshToolStripButton_Click(object sender, EventArgs e)
		{
			Properties.Settings.Default.AutoRefresh = !Properties.Settings.Default.AutoRefresh;
			autoRefreshToolStripButton.Checked = Properties.Settings.Default.AutoRefresh;
		}

		private void copyToolStripButton_Click(object sender, EventArgs e)
		{
			CopyTextToClipboard();
		}

		private void clearToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (this.loadLogBackgroundWorker.IsBusy)
				return;

			// Closing first releases this form's handle on the file before it is truncated.
			CloseLogFile();

			if (fileInfo != null)
			{
				try
				{
					// Writing an empty string truncates the file to zero length.
					System.IO.File.WriteAllText(fileInfo.FullName, string.Empty);
				}
				catch (System.IO.IOException)
				{
					MessageBox.Show(this, "The process cannot clear the file '" + fileInfo.FullName + "' because it is being used by another process.", 
						"Cannot Clear Log", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				// The reload finds an empty stream, so the completed handler clears the view and
				// re-attaches the watcher.
				if (!this.loadLogBackgroundWorker.IsBusy)
					LoadLogFile(true);
			}
		}

		private void findToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (this.loadLogBackgroundWorker.IsBusy)
				return;

			// A selection replaces the stored search text. Without one, the previous search text
			// is reused.
			if (!string.IsNullOrEmpty(logView.SelectedText))
				findData.Text = logView.SelectedText;
			logView.Find(findData);
		}

		private void findNextToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (this.loadLogBackgroundWorker.IsBusy)
				return;

			logView.FindNext(findData);
		}

		private void findPreviousToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (this.loadLogBackgroundWorker.IsBusy)
				return;

			logView.FindPrevious(findData);
		}

		private void goToLineToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (this.loadLogBackgroundWorker.IsBusy)
				return;

			logView.GoToLine();
		}

		private void emailToolStripButton_Click(object sender, EventArgs e)
		{
			if (fileInfo == null)
				return;

			// Opens a mail window with the log file attached, the file name in the subject and the
			// full path in the body.
			MAPI mapi = new MAPI();
			mapi.AddAttachment(fileInfo.FullName);
			mapi.SendMailPopup("Emailing: " + fileInfo.Name, "Attached: telveNia Manager log file.\r\n\r\n" + fileInfo.FullName);
		}

		private void preferencesToolStripButton_Click(object sender, EventArgs e)
		{
			if (this.loadLogBackgroundWorker.IsBusy)
				return;

			PreferencesForm preferencesForm = new PreferencesForm();
			if (DialogResult.OK == preferencesForm.ShowDialog(this))
			{
				// Mono's bindings do not follow the settings' PropertyChanged, so the view reads
				// its font and normal colour again here.
				foreach (Binding binding in logView.DataBindings)
					binding.ReadValue();
				// Reloads the open file after the preferences dialog is accepted.
				if (fileInfo != null)
					LoadLogFile(true);
			}
		}

		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AboutForm aboutForm = new AboutForm();
			aboutForm.ShowDialog(this);
		}

		private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
		{
			if (this.loadLogBackgroundWorker.IsBusy)
			{
				// Cancelling stops the menu from opening while a load is running.
				e.Cancel = true;
				return;
			}

			copyToolStripMenuItem.Enabled = !string.IsNullOrEmpty(logView.SelectedText);
			// Clearing is offered only when a file is open and not already empty.
			clearToolStripMenuItem.Enabled = logReader != null && logReader.BaseStream.Length > 0;
		}

		private void filterClearToolStripButton_Click(object sender, EventArgs e)
		{
			if (this.loadLogBackgroundWorker.IsBusy)
				return;

			// Reloads only when a filter was set. Clearing an already empty filter does nothing.
			if (!string.IsNullOrEmpty(this.FilterString))
			{
				this.FilterString = "";
				this.filterToolStripComboBox.Text = "";

				if (fileInfo != null)
					LoadLogFile(true);
			}
		}

		private void filterApplyToolStripButton_Click(object sender, EventArgs e)
		{
			if (this.loadLogBackgroundWorker.IsBusy)
				return;

			this.FilterString = this.filterToolStripComboBox.Text;
			// New filters go to the top of the history and duplicates are not added. An empty
			// filter still reloads the file, which removes the filtering.
			if (!string.IsNullOrEmpty(this.FilterString) && !this.filterToolStripComboBox.Items.Contains(this.FilterString))
				this.filterToolStripComboBox.Items.Insert(0, this.FilterString);

			if (fileInfo != null)
				LoadLogFile(true);
		}

		private void filterClearHistoryToolStripButton_Click(object sender, EventArgs e)
		{
			// Only clears the combo box. The saved history is replaced from these items when the
			// form closes.
			filterToolStripComboBox.Items.Clear();
		}

		private void filterToolStripComboBox_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
				filterApplyToolStripButton_Click(null, null);
		}

		private void filterToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Picking a history entry applies it at once.
			filterApplyToolStripButton_Click(null, null);
		}

		/// <summary>
		/// Returns true when pos is beyond the edge (delta below zero) or within 1 to SnapDist
		/// pixels inside it. Example with the edge at 0: pos -5 gives delta -5 and snaps, pos 10
		/// snaps, pos 20 does not, and pos 0 gives false because nothing would move.
		/// </summary>
		private bool ShouldSnap(int pos, int edge)
		{
			int delta = pos - edge;
			if (delta < 0) // pos left of edge,
				return true; // always snap
			return delta > 0 && !(delta > SnapDist);  // if pos right of edge, snap only if inside
		}

		protected override void OnResizeEnd(EventArgs e)
		{
			base.OnResizeEnd(e);
			if (Properties.Settings.Default.SnapToEdges)
			{
				Screen screen = Screen.FromControl(this);

				if (ShouldSnap(Top, screen.WorkingArea.Top))
					Top = screen.WorkingArea.Top;
				// The arguments are swapped for the bottom and right edges, so "inside" means the
				// form's edge lies above or left of the working area's edge. If both vertical
				// tests pass, the bottom check runs last and its result wins.
				if (ShouldSnap(screen.WorkingArea.Bottom, Bottom))
					Top = screen.WorkingArea.Bottom - Height;

				if (ShouldSnap(Left, screen.WorkingArea.Left))
					Left = screen.WorkingArea.Left;
				if (ShouldSnap(screen.WorkingArea.Right, Right))
					Left = screen.WorkingArea.Right - Width;
			}
		}

		#endregion

		#region AutoClose/Save Preferences
		private void LogViewerForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (loadLogBackgroundWorker.IsBusy)
				loadLogBackgroundWorker.CancelAsync();

			// Saves the combo box items as the filter history, which LogViewerForm_Load copies
			// back on the next start.
			Properties.Settings.Default.FilterHistory = new System.Collections.ArrayList(this.filterToolStripComboBox.Items);

			// Copy window location to app settings
			if (this.WindowState == FormWindowState.Normal)
			{
				Properties.Settings.Default.WindowLocation = this.Location;
				Properties.Settings.Default.WindowSize = this.Size;
			}
			else
			{
				// RestoreBounds holds the normal-state bounds while the form is maximized or
				// minimized. Saving those lets the next launch restore a sensible size before the
				// saved state is applied.
				Properties.Settings.Default.WindowLocation = this.RestoreBounds.Location;
				Properties.Settings.Default.WindowSize = this.RestoreBounds.Size;
			}
			Properties.Settings.Default.WindowState = this.WindowState;

			// Save settings
			Properties.Settings.Default.Save();
		}
		#endregion

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Disposes the designer components held in the components container, then the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and wires the handlers. The view's font and colour are bound to
		/// settings, and so is the filter toolbar's position. The background worker is set to
		/// support cancellation and progress reports.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogViewerForm));
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.findToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripContainer = new System.Windows.Forms.ToolStripContainer();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.loadProgressBar = new System.Windows.Forms.ToolStripProgressBar();
			this.filenameToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.springToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.linesToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
			this.modifiedToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.sizeToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.unitsToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.logPanel = new System.Windows.Forms.Panel();
			this.logView = new Brimelio.LogViewer.LogUtils.Controls.LogView();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.refreshToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.autoRefreshToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.copyToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.findToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.emailToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.preferencesToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.helpToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.filterToolStrip = new System.Windows.Forms.ToolStrip();
			this.filterToolStripLabel = new System.Windows.Forms.ToolStripLabel();
			this.filterToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
			this.filterClearToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.filterApplyToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.filterClearHistoryToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.loadLogBackgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.contextMenuStrip.SuspendLayout();
			this.toolStripContainer.BottomToolStripPanel.SuspendLayout();
			this.toolStripContainer.ContentPanel.SuspendLayout();
			this.toolStripContainer.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.logPanel.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.filterToolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.copyToolStripMenuItem,
				this.findToolStripMenuItem,
				this.toolStripSeparator2,
				this.refreshToolStripMenuItem,
				this.toolStripSeparator3,
				this.clearToolStripMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.Size = new System.Drawing.Size(146, 104);
			this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
			// 
			// copyToolStripMenuItem
			// 
			this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			this.copyToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl-C";
			this.copyToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
			this.copyToolStripMenuItem.Text = "&Copy";
			this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripButton_Click);
			// 
			// findToolStripMenuItem
			// 
			this.findToolStripMenuItem.Name = "findToolStripMenuItem";
			this.findToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
			this.findToolStripMenuItem.Text = "&Find";
			this.findToolStripMenuItem.Click += new System.EventHandler(this.findToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(142, 6);
			// 
			// refreshToolStripMenuItem
			// 
			this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
			this.refreshToolStripMenuItem.ShortcutKeyDisplayString = "F5";
			this.refreshToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
			this.refreshToolStripMenuItem.Text = "&Refresh";
			this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripButton_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(142, 6);
			// 
			// clearToolStripMenuItem
			// 
			this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
			this.clearToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
			this.clearToolStripMenuItem.Text = "C&lear Log File";
			this.clearToolStripMenuItem.Click += new System.EventHandler(this.clearToolStripMenuItem_Click);
			// 
			// toolStripContainer
			// 
			// 
			// toolStripContainer.BottomToolStripPanel
			// 
			this.toolStripContainer.BottomToolStripPanel.Controls.Add(this.statusStrip);
			// 
			// toolStripContainer.ContentPanel
			// 
			this.toolStripContainer.ContentPanel.Controls.Add(this.logPanel);
			this.toolStripContainer.ContentPanel.Size = new System.Drawing.Size(792, 492);
			this.toolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainer.Location = new System.Drawing.Point(0, 0);
			this.toolStripContainer.Name = "toolStripContainer";
			this.toolStripContainer.Size = new System.Drawing.Size(792, 566);
			this.toolStripContainer.TabIndex = 0;
			this.toolStripContainer.Text = "toolStripContainer";
			// 
			// toolStripContainer.TopToolStripPanel
			// 
			this.toolStripContainer.TopToolStripPanel.Controls.Add(this.toolStrip);
			this.toolStripContainer.TopToolStripPanel.Controls.Add(this.filterToolStrip);
			// 
			// statusStrip
			// 
			this.statusStrip.Dock = System.Windows.Forms.DockStyle.None;
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.loadProgressBar,
				this.filenameToolStripStatusLabel,
				this.springToolStripStatusLabel,
				this.toolStripStatusLabel1,
				this.linesToolStripStatusLabel,
				this.toolStripStatusLabel3,
				this.modifiedToolStripStatusLabel,
				this.toolStripStatusLabel2,
				this.sizeToolStripStatusLabel,
				this.unitsToolStripStatusLabel});
			this.statusStrip.Location = new System.Drawing.Point(0, 0);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new System.Drawing.Size(792, 24);
			this.statusStrip.TabIndex = 0;
			// 
			// loadProgressBar
			// 
			this.loadProgressBar.Name = "loadProgressBar";
			this.loadProgressBar.Size = new System.Drawing.Size(100, 18);
			this.loadProgressBar.Visible = false;
			// 
			// filenameToolStripStatusLabel
			// 
			this.filenameToolStripStatusLabel.Margin = new System.Windows.Forms.Padding(10, 3, 0, 2);
			this.filenameToolStripStatusLabel.Name = "filenameToolStripStatusLabel";
			this.filenameToolStripStatusLabel.Size = new System.Drawing.Size(0, 19);
			// 
			// springToolStripStatusLabel
			// 
			this.springToolStripStatusLabel.Name = "springToolStripStatusLabel";
			this.springToolStripStatusLabel.Size = new System.Drawing.Size(502, 19);
			this.springToolStripStatusLabel.Spring = true;
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(41, 19);
			this.toolStripStatusLabel1.Text = "Lines:";
			// 
			// linesToolStripStatusLabel
			// 
			this.linesToolStripStatusLabel.Margin = new System.Windows.Forms.Padding(0, 3, 25, 2);
			this.linesToolStripStatusLabel.Name = "linesToolStripStatusLabel";
			this.linesToolStripStatusLabel.Size = new System.Drawing.Size(13, 19);
			this.linesToolStripStatusLabel.Text = "0";
			// 
			// toolStripStatusLabel3
			// 
			this.toolStripStatusLabel3.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
			this.toolStripStatusLabel3.Size = new System.Drawing.Size(62, 19);
			this.toolStripStatusLabel3.Text = "Modified:";
			// 
			// modifiedToolStripStatusLabel
			// 
			this.modifiedToolStripStatusLabel.Margin = new System.Windows.Forms.Padding(0, 3, 25, 2);
			this.modifiedToolStripStatusLabel.Name = "modifiedToolStripStatusLabel";
			this.modifiedToolStripStatusLabel.Size = new System.Drawing.Size(0, 19);
			// 
			// toolStripStatusLabel2
			// 
			this.toolStripStatusLabel2.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
			this.toolStripStatusLabel2.Size = new System.Drawing.Size(55, 19);
			this.toolStripStatusLabel2.Text = "File Size:";
			// 
			// sizeToolStripStatusLabel
			// 
			this.sizeToolStripStatusLabel.Name = "sizeToolStripStatusLabel";
			this.sizeToolStripStatusLabel.Size = new System.Drawing.Size(13, 19);
			this.sizeToolStripStatusLabel.Text = "0";
			// 
			// unitsToolStripStatusLabel
			// 
			this.unitsToolStripStatusLabel.Margin = new System.Windows.Forms.Padding(0, 3, 10, 2);
			this.unitsToolStripStatusLabel.Name = "unitsToolStripStatusLabel";
			this.unitsToolStripStatusLabel.Size = new System.Drawing.Size(21, 19);
			this.unitsToolStripStatusLabel.Text = "KB";
			// 
			// logPanel
			// 
			this.logPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.logPanel.Controls.Add(this.logView);
			this.logPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.logPanel.Location = new System.Drawing.Point(0, 0);
			this.logPanel.Name = "logPanel";
			this.logPanel.Size = new System.Drawing.Size(792, 492);
			this.logPanel.TabIndex = 0;
			// 
			// logView
			// 
			this.logView.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.logView.CenterVisibleLine = 16;
			this.logView.ContextMenuStrip = this.contextMenuStrip;
			this.logView.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.logView.DataBindings.Add(new System.Windows.Forms.Binding("Font", Properties.Settings.Default, "DisplayFont", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.logView.DataBindings.Add(new System.Windows.Forms.Binding("ForeColor", Properties.Settings.Default, "NormalColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.logView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.logView.FirstVisibleLine = 0;
			this.logView.Font = Properties.Settings.Default.DisplayFont;
			this.logView.ForeColor = Properties.Settings.Default.NormalColor;
			this.logView.HScrollPos = 0;
			this.logView.Location = new System.Drawing.Point(0, 0);
			this.logView.Name = "logView";
			this.logView.Size = new System.Drawing.Size(790, 490);
			this.logView.TabIndex = 0;
			this.logView.Text = "logView";
			this.logView.VScrollPos = 0;
			// 
			// toolStrip
			// 
			this.toolStrip.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.openToolStripButton,
				this.toolStripSeparator,
				this.refreshToolStripButton,
				this.autoRefreshToolStripButton,
				this.toolStripSeparator6,
				this.copyToolStripButton,
				this.findToolStripButton,
				this.toolStripSeparator4,
				this.emailToolStripButton,
				this.toolStripSeparator5,
				this.preferencesToolStripButton,
				this.toolStripSeparator1,
				this.helpToolStripDropDownButton});
			this.toolStrip.Location = new System.Drawing.Point(3, 0);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Size = new System.Drawing.Size(578, 25);
			this.toolStrip.TabIndex = 0;
			this.toolStrip.Text = "toolStrip";
			// 
			// openToolStripButton
			// 
			this.openToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripButton.Image")));
			this.openToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.openToolStripButton.Name = "openToolStripButton";
			this.openToolStripButton.Size = new System.Drawing.Size(56, 22);
			this.openToolStripButton.Text = "Open";
			this.openToolStripButton.Click += new System.EventHandler(this.openToolStripButton_Click);
			// 
			// toolStripSeparator
			// 
			this.toolStripSeparator.Name = "toolStripSeparator";
			this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
			// 
			// refreshToolStripButton
			// 
			this.refreshToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("refreshToolStripButton.Image")));
			this.refreshToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.refreshToolStripButton.Name = "refreshToolStripButton";
			this.refreshToolStripButton.Size = new System.Drawing.Size(66, 22);
			this.refreshToolStripButton.Text = "Refresh";
			this.refreshToolStripButton.Click += new System.EventHandler(this.refreshToolStripButton_Click);
			// 
			// autoRefreshToolStripButton
			// 
			this.autoRefreshToolStripButton.Checked = Properties.Settings.Default.AutoRefresh;
			this.autoRefreshToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("autoRefreshToolStripButton.Image")));
			this.autoRefreshToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.autoRefreshToolStripButton.Name = "autoRefreshToolStripButton";
			this.autoRefreshToolStripButton.Size = new System.Drawing.Size(92, 22);
			this.autoRefreshToolStripButton.Text = "AutoRefresh";
			this.autoRefreshToolStripButton.Click += new System.EventHandler(this.autoRefreshToolStripButton_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
			// 
			// copyToolStripButton
			// 
			this.copyToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("copyToolStripButton.Image")));
			this.copyToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.copyToolStripButton.Name = "copyToolStripButton";
			this.copyToolStripButton.Size = new System.Drawing.Size(55, 22);
			this.copyToolStripButton.Text = "Copy";
			this.copyToolStripButton.Click += new System.EventHandler(this.copyToolStripButton_Click);
			// 
			// findToolStripButton
			// 
			this.findToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("findToolStripButton.Image")));
			this.findToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.findToolStripButton.Name = "findToolStripButton";
			this.findToolStripButton.Size = new System.Drawing.Size(50, 22);
			this.findToolStripButton.Text = "Find";
			this.findToolStripButton.Click += new System.EventHandler(this.findToolStripMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
			// 
			// emailToolStripButton
			// 
			this.emailToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("emailToolStripButton.Image")));
			this.emailToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.emailToolStripButton.Name = "emailToolStripButton";
			this.emailToolStripButton.Size = new System.Drawing.Size(100, 22);
			this.emailToolStripButton.Text = "Email Log File";
			this.emailToolStripButton.Click += new System.EventHandler(this.emailToolStripButton_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
			// 
			// preferencesToolStripButton
			// 
			this.preferencesToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("preferencesToolStripButton.Image")));
			this.preferencesToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.preferencesToolStripButton.Name = "preferencesToolStripButton";
			this.preferencesToolStripButton.Size = new System.Drawing.Size(97, 22);
			this.preferencesToolStripButton.Text = "Preferences...";
			this.preferencesToolStripButton.Click += new System.EventHandler(this.preferencesToolStripButton_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// helpToolStripDropDownButton
			// 
			this.helpToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.helpToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.aboutToolStripMenuItem});
			this.helpToolStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("helpToolStripDropDownButton.Image")));
			this.helpToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.helpToolStripDropDownButton.Name = "helpToolStripDropDownButton";
			this.helpToolStripDropDownButton.Size = new System.Drawing.Size(29, 22);
			this.helpToolStripDropDownButton.Text = "Help";
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
			this.aboutToolStripMenuItem.Text = "&About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// filterToolStrip
			// 
			this.filterToolStrip.DataBindings.Add(new System.Windows.Forms.Binding("Location", Properties.Settings.Default, "FilterToolStripLocation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.filterToolStrip.Dock = System.Windows.Forms.DockStyle.None;
			this.filterToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.filterToolStripLabel,
				this.filterToolStripComboBox,
				this.filterClearToolStripButton,
				this.filterApplyToolStripButton,
				this.toolStripSeparator7,
				this.filterClearHistoryToolStripButton});
			this.filterToolStrip.Location = Properties.Settings.Default.FilterToolStripLocation;
			this.filterToolStrip.Name = "filterToolStrip";
			this.filterToolStrip.Size = new System.Drawing.Size(413, 25);
			this.filterToolStrip.TabIndex = 1;
			this.filterToolStrip.Text = "toolStrip1";
			// 
			// filterToolStripLabel
			// 
			this.filterToolStripLabel.Name = "filterToolStripLabel";
			this.filterToolStripLabel.Size = new System.Drawing.Size(36, 22);
			this.filterToolStripLabel.Text = "F&ilter:";
			// 
			// filterToolStripComboBox
			// 
			this.filterToolStripComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.filterToolStripComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.filterToolStripComboBox.Name = "filterToolStripComboBox";
			this.filterToolStripComboBox.Size = new System.Drawing.Size(200, 25);
			this.filterToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.filterToolStripComboBox_SelectedIndexChanged);
			this.filterToolStripComboBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.filterToolStripComboBox_KeyUp);
			// 
			// filterClearToolStripButton
			// 
			this.filterClearToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.filterClearToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("filterClearToolStripButton.Image")));
			this.filterClearToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.filterClearToolStripButton.Name = "filterClearToolStripButton";
			this.filterClearToolStripButton.Size = new System.Drawing.Size(38, 22);
			this.filterClearToolStripButton.Text = "C&lear";
			this.filterClearToolStripButton.Click += new System.EventHandler(this.filterClearToolStripButton_Click);
			// 
			// filterApplyToolStripButton
			// 
			this.filterApplyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.filterApplyToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("filterApplyToolStripButton.Image")));
			this.filterApplyToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.filterApplyToolStripButton.Name = "filterApplyToolStripButton";
			this.filterApplyToolStripButton.Size = new System.Drawing.Size(42, 22);
			this.filterApplyToolStripButton.Text = "Appl&y";
			this.filterApplyToolStripButton.Click += new System.EventHandler(this.filterApplyToolStripButton_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
			// 
			// filterClearHistoryToolStripButton
			// 
			this.filterClearHistoryToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.filterClearHistoryToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("filterClearHistoryToolStripButton.Image")));
			this.filterClearHistoryToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.filterClearHistoryToolStripButton.Name = "filterClearHistoryToolStripButton";
			this.filterClearHistoryToolStripButton.Size = new System.Drawing.Size(77, 22);
			this.filterClearHistoryToolStripButton.Text = "Clear &history";
			this.filterClearHistoryToolStripButton.Click += new System.EventHandler(this.filterClearHistoryToolStripButton_Click);
			// 
			// printDialog
			// 
			this.printDialog.UseEXDialog = true;
			// 
			// openFileDialog
			// 
			this.openFileDialog.DefaultExt = "*.log";
			this.openFileDialog.Filter = "Log Files (*.log;*.txt)|*.log;*.txt|All Files (*.*)|*.*";
			this.openFileDialog.SupportMultiDottedExtensions = true;
			this.openFileDialog.Title = "Open Log File";
			// 
			// loadLogBackgroundWorker
			// 
			this.loadLogBackgroundWorker.WorkerReportsProgress = true;
			this.loadLogBackgroundWorker.WorkerSupportsCancellation = true;
			this.loadLogBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.loadLogBackgroundWorker_DoWork);
			this.loadLogBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.loadLogBackgroundWorker_RunWorkerCompleted);
			this.loadLogBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.loadLogBackgroundWorker_ProgressChanged);
			// 
			// LogViewerForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(792, 566);
			this.Controls.Add(this.toolStripContainer);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(640, 480);
			this.Name = "LogViewerForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "LogViewer";
			this.Load += new System.EventHandler(this.LogViewerForm_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LogViewerForm_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LogViewerForm_KeyDown);
			this.contextMenuStrip.ResumeLayout(false);
			this.toolStripContainer.BottomToolStripPanel.ResumeLayout(false);
			this.toolStripContainer.BottomToolStripPanel.PerformLayout();
			this.toolStripContainer.ContentPanel.ResumeLayout(false);
			this.toolStripContainer.TopToolStripPanel.ResumeLayout(false);
			this.toolStripContainer.TopToolStripPanel.PerformLayout();
			this.toolStripContainer.ResumeLayout(false);
			this.toolStripContainer.PerformLayout();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.logPanel.ResumeLayout(false);
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.filterToolStrip.ResumeLayout(false);
			this.filterToolStrip.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Designer-managed controls, all created in InitializeComponent.
		/// </summary>
		private System.Windows.Forms.ToolStripContainer toolStripContainer;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.PrintDialog printDialog;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripStatusLabel springToolStripStatusLabel;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripStatusLabel linesToolStripStatusLabel;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
		private System.Windows.Forms.ToolStripStatusLabel sizeToolStripStatusLabel;
		private System.Windows.Forms.ToolStripStatusLabel unitsToolStripStatusLabel;
		private System.Windows.Forms.ToolStripStatusLabel filenameToolStripStatusLabel;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
		private System.Windows.Forms.ToolStripStatusLabel modifiedToolStripStatusLabel;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.ToolStripMenuItem findToolStripMenuItem;
		private System.Windows.Forms.ToolStripProgressBar loadProgressBar;
		private System.ComponentModel.BackgroundWorker loadLogBackgroundWorker;
		private System.Windows.Forms.Panel logPanel;
		private System.Windows.Forms.ToolStrip toolStrip;
		private System.Windows.Forms.ToolStripButton openToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
		private System.Windows.Forms.ToolStripButton refreshToolStripButton;
		private System.Windows.Forms.ToolStripButton autoRefreshToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripButton copyToolStripButton;
		private System.Windows.Forms.ToolStripButton findToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripButton emailToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripButton preferencesToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripDropDownButton helpToolStripDropDownButton;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStrip filterToolStrip;
		private System.Windows.Forms.ToolStripLabel filterToolStripLabel;
		private System.Windows.Forms.ToolStripComboBox filterToolStripComboBox;
		private System.Windows.Forms.ToolStripButton filterClearToolStripButton;
		private System.Windows.Forms.ToolStripButton filterApplyToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripButton filterClearHistoryToolStripButton;
		/// <summary>
		/// The custom control that displays the parsed lines and does find, go-to-line and
		/// selection.
		/// </summary>
		private LogView logView;

		#endregion
	}
}
