using System;
using System.Windows.Forms;

namespace Brimelio.LogViewer.LogUtils.Controls
{
	/// <summary>
	/// Asks for a line number from 1 to the line count. OK refuses anything else and the dialog
	/// stays open.
	/// </summary>
	public class GoToLineDialog : Form
	{
		private int lineCount;
		private int lineNumber;

		public GoToLineDialog(int lineCount)
		{
			this.lineCount = lineCount;
			InitializeComponent();
			this.lineNumberLabel.Text = string.Format("&Line number (1 - {0}):", lineCount);
		}

		public int LineNumber
		{
			get { return lineNumber; }
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			if (!int.TryParse(this.lineNumberTextBox.Text, out lineNumber) || lineNumber < 1 || lineNumber > lineCount)
			{
				MessageBox.Show(this, string.Format("Enter a line number from 1 to {0}.", lineCount), "Go To Line",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.lineNumberTextBox.SelectAll();
				return;
			}
			this.DialogResult = DialogResult.OK;
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.lineNumberLabel = new System.Windows.Forms.Label();
			this.lineNumberTextBox = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lineNumberLabel
			// 
			this.lineNumberLabel.AutoSize = true;
			this.lineNumberLabel.Location = new System.Drawing.Point(12, 9);
			this.lineNumberLabel.Name = "lineNumberLabel";
			// 
			// lineNumberTextBox
			// 
			this.lineNumberTextBox.Location = new System.Drawing.Point(12, 28);
			this.lineNumberTextBox.Name = "lineNumberTextBox";
			this.lineNumberTextBox.Size = new System.Drawing.Size(236, 20);
			this.lineNumberTextBox.TabIndex = 0;
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(92, 60);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(173, 60);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "Cancel";
			// 
			// GoToLineDialog
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(260, 95);
			this.Controls.Add(this.lineNumberLabel);
			this.Controls.Add(this.lineNumberTextBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GoToLineDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Go To Line";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label lineNumberLabel;
		private System.Windows.Forms.TextBox lineNumberTextBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;

		#endregion
	}
}
