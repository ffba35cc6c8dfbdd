using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Brimelio.LogViewer.LogUtils.Controls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Brimelio.LogViewer.Tests
{
	/// <summary>
	/// Creates LogViewerForm as Program does, shows it and pumps its events. Modal dialogs that
	/// open meanwhile are handed, in turn, to the actions queued for them; a message box's text is
	/// kept in Messages, and a dialog with no action left is closed.
	/// </summary>
	public sealed class Ui : IDisposable
	{
		private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
		private readonly Queue<Action<Form>> dialogs = new Queue<Action<Form>>();
		private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
		private Form lastDialog;
		public readonly List<string> Messages = new List<string>();
		public readonly LogViewerForm Form;

		public Ui(string path, params Action<Form>[] dialogs)
		{
			// As under a debugger, a control touched from another thread throws.
			Control.CheckForIllegalCrossThreadCalls = true;
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			timer.Tick += OnTick;
			timer.Start();
			Expect(dialogs);
			Form = path == null ? new LogViewerForm() : new LogViewerForm(path);
			Form.Show();
			Pump();
		}

		public LogView View
		{
			get { return Get<LogView>(Form, "logView"); }
		}

		public string Status(string label)
		{
			return Get<ToolStripItem>(Form, label + "ToolStripStatusLabel").Text;
		}

		public void Expect(params Action<Form>[] actions)
		{
			foreach (Action<Form> action in actions)
				dialogs.Enqueue(action);
		}

		/// <summary>
		/// Calls a private handler of the form with the arguments that the form's own code passes.
		/// </summary>
		public void Do(string handler, params Action<Form>[] actions)
		{
			Expect(actions);
			Call(Form, handler, null, null);
			Pump();
		}

		public void Key(Keys keys)
		{
			Call(Form, "LogViewerForm_KeyDown", Form, new KeyEventArgs(keys));
			Pump();
		}

		public void ViewKey(Keys keys)
		{
			Call(View, "OnKeyDown", new KeyEventArgs(keys));
		}

		/// <summary>
		/// Pumps until the background load is done, or for at least the given time.
		/// </summary>
		public void Pump(int milliseconds = 0)
		{
			BackgroundWorker worker = Get<BackgroundWorker>(Form, "loadLogBackgroundWorker");
			DateTime least = DateTime.Now.AddMilliseconds(milliseconds), most = DateTime.Now.AddSeconds(20);
			do
			{
				Application.DoEvents();
				Thread.Sleep(5);
			} while ((worker.IsBusy || DateTime.Now < least) && DateTime.Now < most);
			Application.DoEvents();
		}

		public bool PumpUntil(Func<bool> done)
		{
			for (DateTime most = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < most; )
				Pump(20);
			return done();
		}

		private void OnTick(object sender, EventArgs e)
		{
			Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
			if (dialog == null || dialog == lastDialog)
				return;
			lastDialog = dialog;
			if (dialog.GetType().Name == "MessageBoxForm")
				Messages.Add(Get<string>(dialog, "msgbox_text"));
			if (dialogs.Count > 0)
				dialogs.Dequeue()(dialog);
			else
				Close(dialog);
		}

		public void Dispose()
		{
			Form.Close();
			Form.Dispose();
			timer.Dispose();
			Application.DoEvents();
		}

		/// <summary>
		/// Clicks a dialog's button once the current timer tick is over, so that a dialog it opens
		/// runs in the modal loop.
		/// </summary>
		public static void Press(Form dialog, string button)
		{
			Button target = Get<Button>(dialog, button);
			dialog.BeginInvoke((Action)target.PerformClick);
		}

		public static void Close(Form dialog)
		{
			dialog.BeginInvoke((Action)dialog.Close);
		}

		public static void Type(Form dialog, string textBox, string text)
		{
			Get<Control>(dialog, textBox).Text = text;
		}

		public static string WriteLog(string text, string name = "test.log")
		{
			string dir = Path.Combine(Path.GetTempPath(), "LogViewerTests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string path = Path.Combine(dir, name);
			File.WriteAllText(path, text);
			return path;
		}

		public static T Get<T>(object target, string name)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, Any | BindingFlags.DeclaredOnly);
				if (field != null)
					return (T)field.GetValue(target);
			}
			throw new MissingFieldException(target.GetType().Name, name);
		}

		public static void Set(object target, string name, object value)
		{
			target.GetType().GetField(name, Any).SetValue(target, value);
		}

		public static object Call(object target, string name, params object[] args)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(name, Any | BindingFlags.DeclaredOnly);
				if (method != null)
					return method.Invoke(target, args);
			}
			throw new MissingMethodException(target.GetType().Name, name);
		}
	}
}
