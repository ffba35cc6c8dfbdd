using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Brimelio.LogViewer.LogUtils
{
	/// <summary>
	/// Collects the blocks that LogViewerForm reads into lines and entries. A block is a header
	/// line that RxEntry matches and the lines after it, or the lines before the first header.
	/// </summary>
	public class LogParser
	{
		/// <summary>
		/// A header: "yyyy-MM-dd HH:mm:ss", an optional ",123" or ".123", an optional "[thread]",
		/// the level word and the message.
		/// </summary>
		public static readonly Regex RxEntry = new Regex(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}([,.]\d+)?\s+(\[[^\]]*\]\s*)?(?<level>[A-Za-z]+)\b", RegexOptions.Compiled);

		private List<string> stringList = new List<string>();
		private List<LogEntry> script = new List<LogEntry>();
		private string filterString = "";

		public List<string> StringList
		{
			get { return stringList; }
		}

		public List<LogEntry> Script
		{
			get { return script; }
		}

		public string FilterString
		{
			get { return filterString; }
			set { filterString = value; }
		}

		/// <summary>
		/// Adds a block as one entry. With a filter set, the block is kept only if one of its
		/// lines holds the filter text, ignoring case.
		/// </summary>
		public void AddEntry(List<string> block)
		{
			if (block == null || block.Count == 0)
				return;

			if (!string.IsNullOrEmpty(filterString) && !block.Exists(line => line.IndexOf(filterString, StringComparison.OrdinalIgnoreCase) >= 0))
				return;

			script.Add(new LogEntry(GetEntryType(block[0]), stringList.Count, block.Count));
			stringList.AddRange(block);
		}

		private static LogEntryType GetEntryType(string header)
		{
			Match match = RxEntry.Match(header);
			if (!match.Success)
				return LogEntryType.Normal;

			switch (match.Groups["level"].Value.ToUpperInvariant())
			{
				case "DEBUG":
					return LogEntryType.Debug;
				case "WARN":
				case "WARNING":
					return LogEntryType.Warning;
				case "ERROR":
				case "FATAL":
					return LogEntryType.Error;
				default:
					return LogEntryType.Normal;
			}
		}
	}
}
