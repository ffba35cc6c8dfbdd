using System;
using System.Windows.Forms;

namespace Brimelio.LogViewer.LogUtils.Controls
{
	/// <summary>
	/// Asks for the text to find. Find stores the choices in the FindData; Cancel leaves it as it
	/// was.
	/// </summary>
	public class FindDialog : Form
	{
		private FindData findData;

		public FindDialog(FindData findData)
		{
			this.findData = findData;
			InitializeComponent();
			this.findWhatTextBox.Text = findData.Text;
			this.matchCaseCheckBox.Checked = findData.MatchCase;
			this.searchUpCheckBox.Checked = findData.SearchUp;
			this.findButton.Enabled = !string.IsNullOrEmpty(this.findWhatTextBox.Text);
		}

		private void findWhatTextBox_TextChanged(object sender, EventArgs e)
		{
			this.findButton.Enabled = !string.IsNullOrEmpty(this.findWhatTextBox.Text);
		}

		private void findButton_Click(object sender, EventArgs e)
		{
			findData.Text = this.findWhatTextBox.Text;
			findData.MatchCase = this.matchCaseCheckBox.Checked;
			findData.SearchUp = this.searchUpCheckBox.Checked;
			this.DialogResult = DialogResult.OK;
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.findWhatLabel = new System.Windows.Forms.Label();
			this.findWhatTextBox = new System.Windows.Forms.TextBox();
			this.matchCaseCheckBox = new System.Windows.Forms.CheckBox();
			this.searchUpCheckBox = new System.Windows.Forms.CheckBox();
			this.findButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// findWhatLabel
			// 
			this.findWhatLabel.AutoSize = true;
			this.findWhatLabel.Location = new System.Drawing.Point(12, 15);
			this.findWhatLabel.Name = "findWhatLabel";
			this.findWhatLabel.Text = "Fi&nd what:";
			// 
			// findWhatTextBox
			// 
			this.findWhatTextBox.Location = new System.Drawing.Point(80, 12);
			this.findWhatTextBox.Name = "findWhatTextBox";
			this.findWhatTextBox.Size = new System.Drawing.Size(200, 20);
			this.findWhatTextBox.TabIndex = 0;
			this.findWhatTextBox.TextChanged += new System.EventHandler(this.findWhatTextBox_TextChanged);
			// 
			// matchCaseCheckBox
			// 
			this.matchCaseCheckBox.AutoSize = true;
			this.matchCaseCheckBox.Location = new System.Drawing.Point(12, 45);
			this.matchCaseCheckBox.Name = "matchCaseCheckBox";
			this.matchCaseCheckBox.TabIndex = 1;
			this.matchCaseCheckBox.Text = "Match &case";
			// 
			// searchUpCheckBox
			// 
			this.searchUpCheckBox.AutoSize = true;
			this.searchUpCheckBox.Location = new System.Drawing.Point(12, 70);
			this.searchUpCheckBox.Name = "searchUpCheckBox";
			this.searchUpCheckBox.TabIndex = 2;
			this.searchUpCheckBox.Text = "Search &up";
			// 
			// findButton
			// 
			this.findButton.Location = new System.Drawing.Point(292, 10);
			this.findButton.Name = "findButton";
			this.findButton.Size = new System.Drawing.Size(75, 23);
			this.findButton.TabIndex = 3;
			this.findButton.Text = "&Find";
			this.findButton.Click += new System.EventHandler(this.findButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(292, 40);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 4;
			this.cancelButton.Text = "Cancel";
			// 
			// FindDialog
			// 
			this.AcceptButton = this.findButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(379, 100);
			this.Controls.Add(this.findWhatLabel);
			this.Controls.Add(this.findWhatTextBox);
			this.Controls.Add(this.matchCaseCheckBox);
			this.Controls.Add(this.searchUpCheckBox);
			this.Controls.Add(this.findButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FindDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Find";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label findWhatLabel;
		private System.Windows.Forms.TextBox findWhatTextBox;
		private System.Windows.Forms.CheckBox matchCaseCheckBox;
		private System.Windows.Forms.CheckBox searchUpCheckBox;
		private System.Windows.Forms.Button findButton;
		private System.Windows.Forms.Button cancelButton;

		#endregion
	}
}
