using System;
using System.Windows.Forms;

/// <summary>Edits the literal text of a link.</summary>
internal sealed class LinkEditor : Form
{
	private TextBox linkTextBox;

	private Button okButton;

	private Button cancelButton;

	public LinkEditor(AppHost host)
	{
		InitializeComponent();
	}

	public string Link() => linkTextBox.Text;

	public void SetLink(string value) => linkTextBox.Text = value;

	public bool Execute() => ShowDialog() == DialogResult.OK;

	private void InitializeComponent()
	{
		linkTextBox = new TextBox();
		okButton = new Button();
		cancelButton = new Button();
		SuspendLayout();
		linkTextBox.Location = new System.Drawing.Point(12, 12);
		linkTextBox.Name = "linkTextBox";
		linkTextBox.Size = new System.Drawing.Size(260, 20);
		linkTextBox.TabIndex = 0;
		okButton.DialogResult = DialogResult.OK;
		okButton.Location = new System.Drawing.Point(116, 44);
		okButton.Name = "okButton";
		okButton.TabIndex = 1;
		okButton.Text = "OK";
		cancelButton.DialogResult = DialogResult.Cancel;
		cancelButton.Location = new System.Drawing.Point(197, 44);
		cancelButton.Name = "cancelButton";
		cancelButton.TabIndex = 2;
		cancelButton.Text = "Cancel";
		AcceptButton = okButton;
		CancelButton = cancelButton;
		ClientSize = new System.Drawing.Size(284, 79);
		Controls.Add(linkTextBox);
		Controls.Add(okButton);
		Controls.Add(cancelButton);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "LinkEditor";
		StartPosition = FormStartPosition.CenterParent;
		Text = "Link text";
		ResumeLayout(false);
		PerformLayout();
	}
}
