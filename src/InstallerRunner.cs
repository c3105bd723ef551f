using System;
using System.Collections.Generic;
using System.Data;

/// <summary>
/// Runs the posting: builds the posting file from the data file through the chosen company
/// template, then shows the result window, which the program then runs on.
/// </summary>
internal sealed class InstallerRunner
{
	private AppHost host;

	public InstallerRunner(AppHost host)
	{
		this.host = host;
	}

	public PostingResult PostingResult { get; private set; }

	/// <summary>
	/// Writes the header, a line for each data row (the prefix, the template's columns joined by
	/// the separator, the suffix) and the footer. False, with a message, when the template or the
	/// data file can't be read or the file can't be written.
	/// </summary>
	public bool StartPosting(string fileName)
	{
		bool result = false;
		string error;
		RecordEditor record = new RecordEditor(host, host.LoadSettings().CompanyID);
		if (!record.LoadRecord(record.Id))
		{
			return result;
		}
		DataTable data = host.ReadData();
		if (data == null)
		{
			host.ErrorMessage(string.Format(StringResources.Item(Str_Resources.REP_ERROR_NO_DATA_FILE_1), host.DataFileName));
			return result;
		}
		List<string> lines = new List<string>();
		if (!string.IsNullOrEmpty(record.Header))
		{
			lines.Add(record.Header);
		}
		foreach (DataRow dataRow in data.Rows)
		{
			List<string> values = new List<string>();
			for (int index = 0; index < record.Records.Count; index++)
			{
				record.Records.Position = index;
				values.Add(record.BuildValue(dataRow));
			}
			lines.Add(record.Prefix + string.Join(record.Separator, values) + record.Suffix);
		}
		if (!string.IsNullOrEmpty(record.Footer))
		{
			lines.Add(record.Footer);
		}
		if (!FileCopier.Write(string.Join(Environment.NewLine, lines) + Environment.NewLine, fileName, out error))
		{
			host.ErrorMessage(error);
			return result;
		}
		PostingResult = new PostingResult(fileName);
		PostingResult.Show();
		host.MainForm = PostingResult;
		result = true;
		return result;
	}
}
