using System;

namespace Brimelio.LogViewer.LogUtils
{
	public enum LogEntryType
	{
		Normal,
		Debug,
		Warning,
		Error
	}

	/// <summary>
	/// One entry of the log: its level, and the lines of LogParser.StringList that hold it.
	/// </summary>
	public class LogEntry
	{
		public LogEntryType Type;
		public int FirstLine;
		public int LineCount;

		public LogEntry(LogEntryType type, int firstLine, int lineCount)
		{
			Type = type;
			FirstLine = firstLine;
			LineCount = lineCount;
		}
	}
}
