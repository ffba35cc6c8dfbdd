using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Brimelio.LogViewer
{
	/// <summary>
	/// Hands a message with attachments to the mail program through Simple MAPI, which opens
	/// its compose window for the user.
	/// </summary>
	public class MAPI
	{
		private const int MAPI_LOGON_UI = 0x00000001;
		private const int MAPI_DIALOG = 0x00000008;

		private List<string> attachments = new List<string>();

		[DllImport("MAPI32.DLL")]
		private static extern int MAPISendMail(IntPtr lhSession, IntPtr ulUIParam, MapiMessage lpMessage, int flFlags, int ulReserved);

		public void AddAttachment(string path)
		{
			attachments.Add(path);
		}

		/// <summary>
		/// Returns MAPISendMail's result code: 0 on success.
		/// </summary>
		public int SendMailPopup(string subject, string body)
		{
			MapiMessage message = new MapiMessage();
			message.subject = subject;
			message.noteText = body;
			int size = Marshal.SizeOf(typeof(MapiFileDesc));
			message.fileCount = attachments.Count;
			message.files = attachments.Count == 0 ? IntPtr.Zero : Marshal.AllocHGlobal(size * attachments.Count);
			try
			{
				for (int i = 0; i < attachments.Count; i++)
				{
					MapiFileDesc file = new MapiFileDesc();
					file.position = -1;
					file.path = attachments[i];
					file.name = Path.GetFileName(attachments[i]);
					Marshal.StructureToPtr(file, (IntPtr)(message.files.ToInt64() + i * size), false);
				}
				return MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, MAPI_LOGON_UI | MAPI_DIALOG, 0);
			}
			finally
			{
				for (int i = 0; i < attachments.Count; i++)
					Marshal.DestroyStructure((IntPtr)(message.files.ToInt64() + i * size), typeof(MapiFileDesc));
				if (message.files != IntPtr.Zero)
					Marshal.FreeHGlobal(message.files);
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		private class MapiMessage
		{
			public int reserved;
			public string subject;
			public string noteText;
			public string messageType;
			public string dateReceived;
			public string conversationID;
			public int flags;
			public IntPtr originator;
			public int recipCount;
			public IntPtr recips;
			public int fileCount;
			public IntPtr files;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		private class MapiFileDesc
		{
			public int reserved;
			public int flags;
			public int position;
			public string path;
			public string name;
			public IntPtr type;
		}
	}
}
