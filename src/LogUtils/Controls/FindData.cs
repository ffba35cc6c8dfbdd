using System;

namespace Brimelio.LogViewer.LogUtils.Controls
{
	/// <summary>
	/// The last search: its text and the choices of the find dialog.
	/// </summary>
	public class FindData
	{
		public string Text = "";
		public bool MatchCase;
		public bool SearchUp;
	}
}
