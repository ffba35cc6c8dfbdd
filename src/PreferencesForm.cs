/*
 * Lets the user choose a display font and four entry-type colors, previews each choice on
 * read-only rich text boxes, and writes them to the application settings only when OK is pressed.
 * Load copies the stored settings into the previews, and Load Default replaces the previews with
 * the default settings. The font and color buttons change only the previews, through their
 * dialogs. OK compares the previews with the stored settings and saves only when something
 * differs.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brimelio.LogViewer.Properties;

namespace Brimelio.LogViewer
{

	public partial class PreferencesForm : Form
	{
		public PreferencesForm()
		{
			InitializeComponent();
            // The Tag links each color button to the preview box it recolors. It must be set after
            // InitializeComponent creates the controls, or ColorButton_Click would find a null Tag
            // and do nothing.
            this.normalColorButton.Tag = this.normalRichTextBox;
			this.debugColorButton.Tag = this.debugRichTextBox;
			this.warningColorButton.Tag = this.warningRichTextBox; 
			this.errorColorButton.Tag = this.errorRichTextBox;
		}

		private void PreferencesForm_Load(Object sender, EventArgs e)
		{
            this.displayFontRichTextBox.Font = Brimelio.LogViewer.Properties.Settings.Default.DisplayFont;
            // The font box shows the font's name drawn in that font, and the four color previews
            // below reuse the same Font object.
            this.displayFontRichTextBox.Text = this.displayFontRichTextBox.Font.Name;
            this.normalRichTextBox.Font = this.displayFontRichTextBox.Font;
            this.normalRichTextBox.ForeColor = Brimelio.LogViewer.Properties.Settings.Default.NormalColor;
			this.debugRichTextBox.Font = this.displayFontRichTextBox.Font;
			this.debugRichTextBox.ForeColor = Brimelio.LogViewer.Properties.Settings.Default.DebugColor;
			this.warningRichTextBox.Font = this.displayFontRichTextBox.Font;
			this.warningRichTextBox.ForeColor = Brimelio.LogViewer.Properties.Settings.Default.WarningColor;
			this.errorRichTextBox.Font = this.displayFontRichTextBox.Font;
			this.errorRichTextBox.ForeColor = Brimelio.LogViewer.Properties.Settings.Default.ErrorColor;
		}

		private void defaultsButton_Click(Object sender, EventArgs e)
		{
            // Only the previews change here; nothing reaches the settings until OK is pressed.
            this.displayFontRichTextBox.Font = Brimelio.LogViewer.Properties.Settings.Default.DefaultFont;
            this.displayFontRichTextBox.Text = this.displayFontRichTextBox.Font.Name;
            this.normalRichTextBox.Font = Brimelio.LogViewer.Properties.Settings.Default.DefaultFont;
            this.normalRichTextBox.ForeColor = Brimelio.LogViewer.Properties.Settings.Default.DefaultNormalColor;
			this.debugRichTextBox.Font = Brimelio.LogViewer.Properties.Settings.Default.DefaultFont;
			this.debugRichTextBox.ForeColor = Brimelio.LogViewer.Properties.Settings.Default.DefaultDebugColor;
			this.warningRichTextBox.Font = Brimelio.LogViewer.Properties.Settings.Default.DefaultFont;
			this.warningRichTextBox.ForeColor = Brimelio.LogViewer.Properties.Settings.Default.DefaultWarningColor;
			this.errorRichTextBox.Font = Brimelio.LogViewer.Properties.Settings.Default.DefaultFont;
			this.errorRichTextBox.ForeColor = Brimelio.LogViewer.Properties.Settings.Default.DefaultErrorColor;
		}

		private void displayFontButton_Click(Object sender, EventArgs e)
		{
			if (sender is Button)
			{
				// Seeding the dialog with the current font makes it open on the current choice.
				this.fontDialog.Font = this.displayFontRichTextBox.Font;
				if (DialogResult.OK == this.fontDialog.ShowDialog())
				{
					// Change font in the rich text boxes
					foreach (RichTextBox rtb in this.colorsGroupBox.Controls.Cast<Control>().Where(c => c is RichTextBox))
					{
						// Every RichTextBox in the group box gets the font, including the font box
						// itself, so its text is then set to the new font name.
						rtb.Font = this.fontDialog.Font;
					}
					this.displayFontRichTextBox.Text = this.fontDialog.Font.Name;
				}
			}
		}

		private void ColorButton_Click(Object sender, EventArgs e)
		{
			Button btnSender = null;
			RichTextBox rtbTag = null;
			if ((btnSender = (sender as Button)) != null)
			{
				if ((rtbTag = (btnSender.Tag as RichTextBox)) != null)
				{
					// Seeding with the preview's color means cancelling the dialog leaves the
					// preview as it was.
					this.colorDialog.Color = rtbTag.ForeColor;
					if (DialogResult.OK == this.colorDialog.ShowDialog())
					{
						rtbTag.ForeColor = this.colorDialog.Color;
					}
				}
			}
		}

		private void cancelButton_Click(Object sender, EventArgs e)
		{
			this.Close();
		}

		private void okButton_Click(Object sender, EventArgs e)
		{
			// When all five previews equal the stored values, nothing is written and the result is
			// Cancel, so OK with no change reports the same as Cancel.
			if (Brimelio.LogViewer.Properties.Settings.Default.DisplayFont.Equals(this.displayFontRichTextBox.Font) && Brimelio.LogViewer.Properties.Settings.Default.NormalColor.Equals(this.normalRichTextBox.ForeColor) && Brimelio.LogViewer.Properties.Settings.Default.DebugColor.Equals(this.debugRichTextBox.ForeColor) && Brimelio.LogViewer.Properties.Settings.Default.WarningColor.Equals(this.warningRichTextBox.ForeColor) && Brimelio.LogViewer.Properties.Settings.Default.ErrorColor.Equals(this.errorRichTextBox.ForeColor))
			{
				this.DialogResult = DialogResult.Cancel;
			}
			else
			{
				Brimelio.LogViewer.Properties.Settings.Default.DisplayFont = this.displayFontRichTextBox.Font;
                Brimelio.LogViewer.Properties.Settings.Default.NormalColor = this.normalRichTextBox.ForeColor;
				Brimelio.LogViewer.Properties.Settings.Default.DebugColor = this.debugRichTextBox.ForeColor;
				Brimelio.LogViewer.Properties.Settings.Default.WarningColor = this.warningRichTextBox.ForeColor;
				Brimelio.LogViewer.Properties.Settings.Default.ErrorColor = this.errorRichTextBox.ForeColor;
				// The assignments above only change the in-memory settings. Save writes them out
				// so they outlast this run.
				Brimelio.LogViewer.Properties.Settings.Default.Save();
				this.DialogResult = DialogResult.OK;
			}
			// DialogResult is set before closing so the caller of ShowDialog receives it.
			this.Close();
		}
	}
}
