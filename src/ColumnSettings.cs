using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// Holds the choices for one posted column. Rows is a BindingSource over a DataTable with two
/// string columns, one for the name and one for the header. The dialog edits that table in place.
/// </summary>
internal sealed class ColumnSettings
{
	private AppHost post;

	private string columnHeaders;

	private string columnNames;

	private valtatec.CPostColumnDataType dataType;

	private BindingSource rows;

	private bool isPostBound;

	private bool limitEnabled;

	private int limitValue;

	private bool repeatEnabled;

	private int repeatValue;

	private bool textEnabled;

	private string textSource;

	private string description;

	public ColumnSettings(AppHost post, bool isPostBound)
	{
		SetPost(post);
		SetIsPostBound(isPostBound);
		CreateRows();
	}

	public AppHost Post() => post;

	public void SetPost(AppHost value) => post = value;

	public string ColumnHeaders() => columnHeaders;

	public void SetColumnHeaders(string value) => columnHeaders = value;

	public string ColumnNames() => columnNames;

	public void SetColumnNames(string value) => columnNames = value;

	public valtatec.CPostColumnDataType DataType() => dataType;

	public void SetDataType(valtatec.CPostColumnDataType value) => dataType = value;

	public BindingSource Rows() => rows;

	public void SetRows(BindingSource value) => rows = value;

	public bool IsPostBound() => isPostBound;

	private void SetIsPostBound(bool value) => isPostBound = value;

	public bool LimitEnabled() => limitEnabled;

	public void SetLimitEnabled(bool value) => limitEnabled = value;

	public int LimitValue() => limitValue;

	public void SetLimitValue(int value) => limitValue = value;

	public bool RepeatEnabled() => repeatEnabled;

	public void SetRepeatEnabled(bool value) => repeatEnabled = value;

	public int RepeatValue() => repeatValue;

	public void SetRepeatValue(int value) => repeatValue = value;

	public bool TextEnabled() => textEnabled;

	public void SetTextEnabled(bool value) => textEnabled = value;

	public string TextSource() => textSource;

	public void SetTextSource(string value) => textSource = value;

	public string Description() => description;

	public void SetDescription(string value) => description = value;

	/// <summary>
	/// Empties the table and refills it from ColumnNames, so edits from a cancelled dialog don't
	/// persist. Always returns true. DataSource must be a DataTable.
	/// </summary>
	public bool ClearRows()
	{
		bool result = false;
		((DataTable)Rows().DataSource).Rows.Clear();
		LoadRows();
		result = true;
		return result;
	}

	/// <summary>
	/// Rejoins names and headers in grid order. A separator goes only before the second and later
	/// entries. No rows gives two empty strings.
	/// </summary>
	public bool RebuildColumnLists()
	{
		bool result = false;
		SetColumnNames(string.Empty);
		SetColumnHeaders(string.Empty);
		for (int i = 0; i <= Rows().Count - 1; i++)
		{
			// Moving Position is what selects Current, so this leaves the cursor on the last row.
			Rows().Position = i;
			DataRow dataRow = ((DataRowView)Rows().Current).Row;
			if (!string.IsNullOrEmpty(ColumnNames()))
			{
				SetColumnNames(ColumnNames() + StringResources.GetString(1760105155));
			}
			if (!string.IsNullOrEmpty(ColumnHeaders()))
			{
				SetColumnHeaders(ColumnHeaders() + StringResources.GetString(1760105179));
			}
			SetColumnNames(ColumnNames() + dataRow[StringResources.GetString(1760104877)].ToString());
			SetColumnHeaders(ColumnHeaders() + dataRow[StringResources.GetString(1760104881)].ToString());
		}
		result = true;
		return result;
	}

	/// <summary>
	/// Reloads rows from the stored names before showing the dialog. The joined strings are rebuilt
	/// only on OK.
	/// </summary>
	public bool EditColumns()
	{
		bool result = false;
		ClearRows();
		using (SettingsDialog dialog = new SettingsDialog())
		{
			dialog.SetSettings(this);
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				result = true;
			}
		}
		return result;
	}

	public void AddRow(string name, string header)
	{
		System.Data.DataTable dataTable = (System.Data.DataTable)Rows().DataSource;
		DataRow dataRow = dataTable.NewRow();
		dataRow[StringResources.GetString(1760104881)] = header;
		dataRow[StringResources.GetString(1760104877)] = name;
		dataTable.Rows.Add(dataRow);
	}

	public void UpdateRow(string name, string header)
	{
		DataRow dataRow = ((DataRowView)Rows().Current).Row;
		dataRow[StringResources.GetString(1760104881)] = header;
		dataRow[StringResources.GetString(1760104877)] = name;
		// Marks the edited row as unchanged in the table.
		dataRow.AcceptChanges();
	}

	/// <summary>
	/// Anything without the prefix counts as a column. A null name throws.
	/// </summary>
	public static ColumnKind ParseColumnKind(string name)
	{
		if (name.StartsWith(StringResources.GetString(1760110760)))
		{
			return ColumnKind.Link;
		}
		return ColumnKind.Column;
	}

	private void CreateRows()
	{
		System.Data.DataTable dataTable = new System.Data.DataTable();
		dataTable.Columns.Add(StringResources.GetString(1760104877), typeof(string));
		dataTable.Columns.Add(StringResources.GetString(1760104881), typeof(string));
		SetRows(new BindingSource());
		Rows().DataSource = dataTable;
	}

	/// <summary>
	/// An empty ColumnNames loads no rows. If the bound editor fails to load, the table stays
	/// empty.
	/// </summary>
	private void LoadRows()
	{
		if (string.IsNullOrEmpty(ColumnNames()))
		{
			return;
		}
		ColumnEditor editor = null;
		if (IsPostBound())
		{
			editor = new ColumnEditor(Post());
			if (!editor.LoadColumns())
			{
				return;
			}
		}
		// LoadRows splits on the separator that RebuildColumnLists joins with, so a name holding
		// it splits into extra entries, and two separators in a row yield an empty column entry.
		string[] separator = new string[1] { StringResources.GetString(1760105155) };
		string[] array = ColumnNames().Split(separator, StringSplitOptions.None);
		foreach (string name in array)
		{
			switch (ParseColumnKind(name))
			{
			case ColumnKind.Column:
				// The editor exists only when bound. Unbound columns get an empty header.
				AddRow(name, IsPostBound() ? editor.GetHeaderText(name) : string.Empty);
				break;
			case ColumnKind.Link:
				AddRow(name, name);
				break;
			}
		}
	}
}
