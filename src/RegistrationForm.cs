using System;
using System.Windows.Forms;

/// <summary>
/// Registers the licence key: the typed key becomes the key of this copy and is sent to the
/// licence server; only a key that the server accepts registers the copy.
/// </summary>
internal sealed class RegistrationForm : Form
{
	private Label keyLabel;

	private TextBox keyTextBox;

	private Button okButton;

	private Button cancelButton;

	private AppHost host;

	public RegistrationForm(AppHost host)
	{
		this.host = host;
		InitializeComponent();
	}

	public void Register()
	{
		keyTextBox.Text = host.LicenseKey;
		if (ShowDialog() != DialogResult.OK)
		{
			return;
		}
		host.LicenseKey = keyTextBox.Text;
		if (LicenseServer.Register(host.LicenseKey))
		{
			host.IsRegistered = true;
		}
		else
		{
			host.ErrorMessage(StringResources.Item(Str_Resources.REP_REGISTRATION_REFUSED));
		}
	}

	private void InitializeComponent()
	{
		keyLabel = new Label();
		keyTextBox = new TextBox();
		okButton = new Button();
		cancelButton = new Button();
		SuspendLayout();
		keyLabel.AutoSize = true;
		keyLabel.Location = new System.Drawing.Point(12, 15);
		keyLabel.Name = "keyLabel";
		keyLabel.Text = "Licence key";
		keyTextBox.Location = new System.Drawing.Point(90, 12);
		keyTextBox.Name = "keyTextBox";
		keyTextBox.Size = new System.Drawing.Size(182, 20);
		keyTextBox.TabIndex = 0;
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
		Controls.Add(keyLabel);
		Controls.Add(keyTextBox);
		Controls.Add(okButton);
		Controls.Add(cancelButton);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "RegistrationForm";
		StartPosition = FormStartPosition.CenterParent;
		Text = "Registration";
		ResumeLayout(false);
		PerformLayout();
	}
}
