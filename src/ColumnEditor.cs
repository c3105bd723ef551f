using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

/// <summary>
/// Picks a column of the project's data file and a piece of its cells. The reference is the
/// column name, or "name:piece" for a piece; piece 0 keeps the whole cell.
/// </summary>
internal sealed class ColumnEditor : Form
{
	private ListBox columnList;

	private Label pieceLabel;

	private NumericUpDown pieceUpDown;

	private Button okButton;

	private Button cancelButton;

	private AppHost host;

	private string reference = string.Empty;

	public ColumnEditor(AppHost host)
	{
		this.host = host;
		InitializeComponent();
	}

	/// <summary>Lists the columns of the data file; false when there is none.</summary>
	public bool LoadColumns()
	{
		bool result = false;
		columnList.Items.Clear();
		DataTable data = host.ReadData();
		if (data == null)
		{
			return result;
		}
		foreach (DataColumn column in data.Columns)
		{
			columnList.Items.Add(column.ColumnName);
		}
		result = true;
		return result;
	}

	public bool Execute()
	{
		string name;
		int piece;
		LoadColumns();
		SplitColumnReference(reference, out name, out piece);
		columnList.SelectedItem = name;
		pieceUpDown.Value = piece;
		return ShowDialog() == DialogResult.OK;
	}

	public void SetColumnName(string value) => reference = value;

	public string ColumnName()
	{
		string name = columnList.SelectedItem as string ?? string.Empty;
		return pieceUpDown.Value > 0 ? name + ":" + ((int)pieceUpDown.Value).ToString(CultureInfo.InvariantCulture) : name;
	}

	public string HeaderText() => GetHeaderText(ColumnName());

	/// <summary>The display text of a reference: the name, or "name (piece)".</summary>
	public string GetHeaderText(string value)
	{
		string name;
		int piece;
		SplitColumnReference(value, out name, out piece);
		return piece > 0 ? name + " (" + piece.ToString(CultureInfo.InvariantCulture) + ")" : name;
	}

	/// <summary>Splits at the last ':' that a number follows; without one the piece is 0.</summary>
	public static void SplitColumnReference(string value, out string name, out int piece)
	{
		int index = value.LastIndexOf(':');
		if (index >= 0 && int.TryParse(value.Substring(index + 1), NumberStyles.None, CultureInfo.InvariantCulture, out piece))
		{
			name = value.Substring(0, index);
			return;
		}
		name = value;
		piece = 0;
	}

	private void InitializeComponent()
	{
		columnList = new ListBox();
		pieceLabel = new Label();
		pieceUpDown = new NumericUpDown();
		okButton = new Button();
		cancelButton = new Button();
		((System.ComponentModel.ISupportInitialize)pieceUpDown).BeginInit();
		SuspendLayout();
		columnList.Location = new System.Drawing.Point(12, 12);
		columnList.Name = "columnList";
		columnList.Size = new System.Drawing.Size(260, 160);
		columnList.TabIndex = 0;
		pieceLabel.AutoSize = true;
		pieceLabel.Location = new System.Drawing.Point(12, 184);
		pieceLabel.Name = "pieceLabel";
		pieceLabel.TabIndex = 1;
		pieceLabel.Text = "Piece (0 = whole cell)";
		pieceUpDown.Location = new System.Drawing.Point(152, 182);
		pieceUpDown.Maximum = 10000;
		pieceUpDown.Name = "pieceUpDown";
		pieceUpDown.Size = new System.Drawing.Size(60, 20);
		pieceUpDown.TabIndex = 2;
		okButton.DialogResult = DialogResult.OK;
		okButton.Location = new System.Drawing.Point(116, 214);
		okButton.Name = "okButton";
		okButton.TabIndex = 3;
		okButton.Text = "OK";
		cancelButton.DialogResult = DialogResult.Cancel;
		cancelButton.Location = new System.Drawing.Point(197, 214);
		cancelButton.Name = "cancelButton";
		cancelButton.TabIndex = 4;
		cancelButton.Text = "Cancel";
		AcceptButton = okButton;
		CancelButton = cancelButton;
		ClientSize = new System.Drawing.Size(284, 249);
		Controls.Add(columnList);
		Controls.Add(pieceLabel);
		Controls.Add(pieceUpDown);
		Controls.Add(okButton);
		Controls.Add(cancelButton);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "ColumnEditor";
		StartPosition = FormStartPosition.CenterParent;
		Text = "Column";
		((System.ComponentModel.ISupportInitialize)pieceUpDown).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}
}
