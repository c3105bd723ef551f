using System;
using System.IO;
using System.Windows.Forms;

/// <summary>Shows the posting file that was written.</summary>
internal sealed class PostingResult : Form
{
	private TextBox resultTextBox;

	public PostingResult(string fileName)
	{
		InitializeComponent();
		Text = "Posting result - " + fileName;
		resultTextBox.Text = File.ReadAllText(fileName);
	}

	private void InitializeComponent()
	{
		resultTextBox = new TextBox();
		SuspendLayout();
		resultTextBox.Dock = DockStyle.Fill;
		resultTextBox.Multiline = true;
		resultTextBox.Name = "resultTextBox";
		resultTextBox.ReadOnly = true;
		resultTextBox.ScrollBars = ScrollBars.Both;
		resultTextBox.WordWrap = false;
		ClientSize = new System.Drawing.Size(529, 304);
		Controls.Add(resultTextBox);
		Name = "PostingResult";
		StartPosition = FormStartPosition.CenterScreen;
		ResumeLayout(false);
		PerformLayout();
	}
}
