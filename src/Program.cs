using System;
using System.Windows.Forms;

namespace Brimelio.LogViewer
{
	static class Program
	{
		/// <summary>
		/// Opens the main window, on the log named by the first argument if one is given.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			if (args.Length > 0)
				Application.Run(new LogViewerForm(args[0]));
			else
				Application.Run(new LogViewerForm());
		}
	}
}
