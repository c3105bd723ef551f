using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

/// <summary>
/// Edits a company template: its settings and its columns. The grid is bound to the template's
/// Records, so add, edit and remove take effect at once; the other fields are copied on OK.
/// </summary>
internal sealed class PageEditDialog : Form
{
	private TextBox nameTextBox;

	private TextBox separatorTextBox;

	private TextBox prefixTextBox;

	private TextBox suffixTextBox;

	private TextBox headerTextBox;

	private TextBox footerTextBox;

	private CheckBox ownFileCheckBox;

	private TextBox fileNameTextBox;

	private DataGridView grid;

	private DataGridViewTextBoxColumn headerColumn;

	private Button addButton;

	private Button editButton;

	private Button removeButton;

	private Button okButton;

	private Button cancelButton;

	private RecordEditor controller;

	public PageEditDialog()
	{
		InitializeComponent();
	}

	public RecordEditor Controller() => controller;

	public void SetController(RecordEditor value)
	{
		controller = value;
	}

	private void PageEditDialog_Load(object sender, EventArgs e)
	{
		grid.AutoGenerateColumns = false;
		grid.DataSource = Controller().Records;
		nameTextBox.Text = Controller().Name;
		separatorTextBox.Text = Controller().Separator;
		prefixTextBox.Text = Controller().Prefix;
		suffixTextBox.Text = Controller().Suffix;
		headerTextBox.Text = Controller().Header;
		footerTextBox.Text = Controller().Footer;
		ownFileCheckBox.Checked = Controller().OwnPostingFile;
		fileNameTextBox.Text = Controller().PostingFileName;
		UpdateControls();
	}

	private void OkButton_Click(object sender, EventArgs e)
	{
		Controller().Name = nameTextBox.Text;
		Controller().Separator = separatorTextBox.Text;
		Controller().Prefix = prefixTextBox.Text;
		Controller().Suffix = suffixTextBox.Text;
		Controller().Header = headerTextBox.Text;
		Controller().Footer = footerTextBox.Text;
		Controller().OwnPostingFile = ownFileCheckBox.Checked;
		Controller().PostingFileName = fileNameTextBox.Text;
		DialogResult = DialogResult.OK;
	}

	/// <summary>A new column starts with limit and repeat 1, as LoadRecord's defaults.</summary>
	private void AddButton_Click(object sender, EventArgs e)
	{
		ColumnSettings settings = new ColumnSettings(Controller().Host, true);
		settings.SetLimitValue(1);
		settings.SetRepeatValue(1);
		if (settings.EditColumns())
		{
			DataTable dataTable = (DataTable)Controller().Records.DataSource;
			DataRow dataRow = dataTable.NewRow();
			WriteRow(dataRow, settings);
			dataTable.Rows.Add(dataRow);
		}
		UpdateControls();
	}

	private void EditButton_Click(object sender, EventArgs e)
	{
		DataRow dataRow = ((DataRowView)Controller().Records.Current).Row;
		ColumnSettings settings = new ColumnSettings(Controller().Host, true);
		settings.SetColumnNames(dataRow[StringResources.GetString(1760104877)].ToString());
		settings.SetDataType((valtatec.CPostColumnDataType)dataRow[StringResources.GetString(1760128886)]);
		settings.SetLimitEnabled((bool)dataRow[StringResources.GetString(1760128647)]);
		settings.SetLimitValue((int)dataRow[StringResources.GetString(1760128660)]);
		settings.SetRepeatEnabled((bool)dataRow[StringResources.GetString(1760128672)]);
		settings.SetRepeatValue((int)dataRow[StringResources.GetString(1760128713)]);
		settings.SetTextEnabled((bool)dataRow[StringResources.GetString(1760128725)]);
		settings.SetTextSource(dataRow[StringResources.GetString(1760128763)].ToString());
		settings.SetDescription(dataRow[StringResources.GetString(1760110010)].ToString());
		if (settings.EditColumns())
		{
			WriteRow(dataRow, settings);
		}
	}

	private void RemoveButton_Click(object sender, EventArgs e)
	{
		Controller().Records.RemoveCurrent();
		UpdateControls();
	}

	private static void WriteRow(DataRow dataRow, ColumnSettings settings)
	{
		dataRow[StringResources.GetString(1760104877)] = settings.ColumnNames();
		dataRow[StringResources.GetString(1760104881)] = settings.ColumnHeaders();
		dataRow[StringResources.GetString(1760128886)] = (int)settings.DataType();
		dataRow[StringResources.GetString(1760128647)] = settings.LimitEnabled();
		dataRow[StringResources.GetString(1760128660)] = settings.LimitValue();
		dataRow[StringResources.GetString(1760128672)] = settings.RepeatEnabled();
		dataRow[StringResources.GetString(1760128713)] = settings.RepeatValue();
		dataRow[StringResources.GetString(1760128725)] = settings.TextEnabled();
		dataRow[StringResources.GetString(1760128763)] = settings.TextSource();
		dataRow[StringResources.GetString(1760110010)] = settings.Description();
	}

	private void UpdateControls()
	{
		bool enabled = Controller().Records.Count > 0;
		editButton.Enabled = enabled;
		removeButton.Enabled = enabled;
	}

	/// <summary>Adds a label and its text box in the row at top, and answers the text box.</summary>
	private TextBox AddTextBox(string text, int top)
	{
		Label label = new Label();
		label.AutoSize = true;
		label.Location = new System.Drawing.Point(12, top + 3);
		label.Text = text;
		TextBox textBox = new TextBox();
		textBox.Location = new System.Drawing.Point(130, top);
		textBox.Size = new System.Drawing.Size(230, 20);
		Controls.Add(label);
		Controls.Add(textBox);
		return textBox;
	}

	private void InitializeComponent()
	{
		grid = new DataGridView();
		headerColumn = new DataGridViewTextBoxColumn();
		ownFileCheckBox = new CheckBox();
		addButton = new Button();
		editButton = new Button();
		removeButton = new Button();
		okButton = new Button();
		cancelButton = new Button();
		((ISupportInitialize)grid).BeginInit();
		SuspendLayout();
		nameTextBox = AddTextBox("Name", 12);
		separatorTextBox = AddTextBox("Separator", 38);
		prefixTextBox = AddTextBox("Prefix", 64);
		suffixTextBox = AddTextBox("Suffix", 90);
		headerTextBox = AddTextBox("Header line", 116);
		footerTextBox = AddTextBox("Footer line", 142);
		fileNameTextBox = AddTextBox("Posting file name", 194);
		ownFileCheckBox.AutoSize = true;
		ownFileCheckBox.Location = new System.Drawing.Point(15, 170);
		ownFileCheckBox.Name = "ownFileCheckBox";
		ownFileCheckBox.Text = "Own posting file";
		grid.AllowUserToAddRows = false;
		grid.AllowUserToDeleteRows = false;
		grid.Columns.Add(headerColumn);
		grid.Location = new System.Drawing.Point(12, 222);
		grid.Name = "grid";
		grid.ReadOnly = true;
		grid.RowHeadersVisible = false;
		grid.Size = new System.Drawing.Size(348, 120);
		headerColumn.DataPropertyName = StringResources.GetString(1760104881);
		headerColumn.HeaderText = "Columns";
		headerColumn.Name = "headerColumn";
		headerColumn.Width = 330;
		addButton.Location = new System.Drawing.Point(12, 348);
		addButton.Name = "addButton";
		addButton.Text = "Add";
		addButton.Click += AddButton_Click;
		editButton.Location = new System.Drawing.Point(93, 348);
		editButton.Name = "editButton";
		editButton.Text = "Edit";
		editButton.Click += EditButton_Click;
		removeButton.Location = new System.Drawing.Point(174, 348);
		removeButton.Name = "removeButton";
		removeButton.Text = "Remove";
		removeButton.Click += RemoveButton_Click;
		okButton.Location = new System.Drawing.Point(204, 384);
		okButton.Name = "okButton";
		okButton.Text = "OK";
		okButton.Click += OkButton_Click;
		cancelButton.DialogResult = DialogResult.Cancel;
		cancelButton.Location = new System.Drawing.Point(285, 384);
		cancelButton.Name = "cancelButton";
		cancelButton.Text = "Cancel";
		CancelButton = cancelButton;
		ClientSize = new System.Drawing.Size(372, 419);
		Controls.Add(ownFileCheckBox);
		Controls.Add(grid);
		Controls.Add(addButton);
		Controls.Add(editButton);
		Controls.Add(removeButton);
		Controls.Add(okButton);
		Controls.Add(cancelButton);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "PageEditDialog";
		StartPosition = FormStartPosition.CenterParent;
		Text = "Company template";
		Load += PageEditDialog_Load;
		((ISupportInitialize)grid).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}
}
