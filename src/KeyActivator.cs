using System;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Chooses the company template: lists the templates of the project folder by name, and creates,
/// edits and copies them.
/// </summary>
internal sealed class KeyActivator : Form
{
	private ListBox companyList;

	private Button newButton;

	private Button editButton;

	private Button copyButton;

	private Button okButton;

	private Button cancelButton;

	private AppHost host;

	public KeyActivator(AppHost host)
	{
		this.host = host;
		InitializeComponent();
	}

	/// <summary>True after OK with a template selected.</summary>
	public bool Succeeded { get; private set; }

	public Guid CompanyID { get; private set; }

	public void Activate(Guid current)
	{
		LoadCompanies(current);
		ShowDialog();
	}

	/// <summary>Lists the template files, each by its name, and selects the given one.</summary>
	private void LoadCompanies(Guid current)
	{
		string extension = StringResources.GetString(1760126761);
		companyList.Items.Clear();
		foreach (string file in Directory.GetFiles(host.PostTools))
		{
			string name = Path.GetFileName(file);
			Guid id;
			if (name.EndsWith(extension) && Guid.TryParse(name.Substring(0, name.Length - extension.Length), out id))
			{
				RecordEditor record = new RecordEditor(host, id);
				if (record.LoadRecord(id))
				{
					companyList.Items.Add(record);
					if (id == current)
					{
						companyList.SelectedItem = record;
					}
				}
			}
		}
	}

	private Guid SelectedId() => companyList.SelectedItem == null ? Guid.Empty : ((RecordEditor)companyList.SelectedItem).Id;

	private void NewButton_Click(object sender, EventArgs e)
	{
		RecordEditor record = new RecordEditor(host, Guid.NewGuid());
		if (record.PromptAndSave())
		{
			LoadCompanies(record.Id);
		}
	}

	private void EditButton_Click(object sender, EventArgs e) => ChangeSelected(record => record.EditRecord(record.Id));

	/// <summary>The copy gets its own id and file; the list then selects it.</summary>
	private void CopyButton_Click(object sender, EventArgs e) => ChangeSelected(record => record.CopyRecord(record.Id));

	/// <summary>Edits or copies the selected template, then lists the templates anew.</summary>
	private void ChangeSelected(Func<RecordEditor, bool> change)
	{
		RecordEditor record = new RecordEditor(host, SelectedId());
		if (record.Id != Guid.Empty && change(record))
		{
			LoadCompanies(record.Id);
		}
	}

	private void OkButton_Click(object sender, EventArgs e)
	{
		if (SelectedId() != Guid.Empty)
		{
			CompanyID = SelectedId();
			Succeeded = true;
			DialogResult = DialogResult.OK;
		}
	}

	private void InitializeComponent()
	{
		companyList = new ListBox();
		newButton = new Button();
		editButton = new Button();
		copyButton = new Button();
		okButton = new Button();
		cancelButton = new Button();
		SuspendLayout();
		companyList.DisplayMember = "Name";
		companyList.Location = new System.Drawing.Point(12, 12);
		companyList.Name = "companyList";
		companyList.Size = new System.Drawing.Size(260, 186);
		companyList.TabIndex = 0;
		newButton.Location = new System.Drawing.Point(284, 12);
		newButton.Name = "newButton";
		newButton.TabIndex = 1;
		newButton.Text = "New";
		newButton.Click += NewButton_Click;
		editButton.Location = new System.Drawing.Point(284, 41);
		editButton.Name = "editButton";
		editButton.TabIndex = 2;
		editButton.Text = "Edit";
		editButton.Click += EditButton_Click;
		copyButton.Location = new System.Drawing.Point(284, 70);
		copyButton.Name = "copyButton";
		copyButton.TabIndex = 3;
		copyButton.Text = "Copy";
		copyButton.Click += CopyButton_Click;
		okButton.Location = new System.Drawing.Point(284, 146);
		okButton.Name = "okButton";
		okButton.TabIndex = 4;
		okButton.Text = "OK";
		okButton.Click += OkButton_Click;
		cancelButton.DialogResult = DialogResult.Cancel;
		cancelButton.Location = new System.Drawing.Point(284, 175);
		cancelButton.Name = "cancelButton";
		cancelButton.TabIndex = 5;
		cancelButton.Text = "Cancel";
		AcceptButton = okButton;
		CancelButton = cancelButton;
		ClientSize = new System.Drawing.Size(371, 210);
		Controls.Add(companyList);
		Controls.Add(newButton);
		Controls.Add(editButton);
		Controls.Add(copyButton);
		Controls.Add(okButton);
		Controls.Add(cancelButton);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "KeyActivator";
		StartPosition = FormStartPosition.CenterParent;
		Text = "Company";
		ResumeLayout(false);
		PerformLayout();
	}
}
