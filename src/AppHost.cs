using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// The application context. Every window reaches the project folder, the settings, the licence
/// state and the message helpers through it. The project folder is the first argument.
/// </summary>
internal sealed class AppHost : ApplicationContext
{
	private ConfigLoader settings;

	public AppHost(string[] args)
	{
		hasProjectDir = args.Length > 0;
		ProjectDir = hasProjectDir ? args[0] : string.Empty;
		FileNameHndlr = new FileNameHndlr(this);
		settings = new ConfigLoader(this);
	}

	public bool hasProjectDir { get; private set; }

	public string ProjectDir { get; private set; }

	/// <summary>The folder of the company templates, with a trailing separator.</summary>
	public string PostTools => ProjectDir + Path.DirectorySeparatorChar;

	public FileNameHndlr FileNameHndlr { get; private set; }

	public string ExpiryFile => FileNameHndlr.DataFile("Expiry.dat");

	public string HelpFileName => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Handbook.html");

	public string LicenseKey { get; set; }

	/// <summary>Set only by a registration that the licence server accepted.</summary>
	public bool IsRegistered { get; set; }

	public DateTime ExpiryDate { get; private set; }

	/// <summary>1 when the licence has expired, 2 while the time-limited copy runs.</summary>
	public int LicenseMode { get; private set; }

	public string CompanyName { get; private set; }

	/// <summary>The text of the confirmation file, read from the settings at the time of the call.</summary>
	public string Configuration => "UserName=" + LoadSettings().UserName + Environment.NewLine
		+ "CompanyID=" + LoadSettings().CompanyID + Environment.NewLine
		+ "PostingFileName=" + LoadSettings().PostingFileName + Environment.NewLine;

	public ConfigLoader LoadSettings() => settings;

	public void LoadSettings(ConfigLoader value) => settings = value;

	public void Msgbox(string text) => MessageBox.Show(text);

	public void ShowMessage(string text) => MessageBox.Show(text);

	public void WarningMessage(string text) => MessageBox.Show(text, StringResources.Item(Str_Resources.DLG_Warning_Title_1), MessageBoxButtons.OK, MessageBoxIcon.Warning);

	public void ErrorMessage(string text) => ErrorMessage(text, StringResources.Item(Str_Resources.DLG_Error_Title_1), MessageBoxButtons.OK, MessageBoxIcon.Error);

	public void ErrorMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);

	/// <summary>Writes, or appends, the text to the message file.</summary>
	public void Message(string text, bool append)
	{
		if (append)
		{
			File.AppendAllText(FileNameHndlr.MessageFile(), text);
		}
		else
		{
			File.WriteAllText(FileNameHndlr.MessageFile(), text);
		}
	}

	/// <summary>The program is set up: the message file is gone.</summary>
	public void Started() => File.Delete(FileNameHndlr.MessageFile());

	/// <summary>
	/// Fills the licence state. Unless saving, the expiry date comes from the expiry file (none: a
	/// 30-day trial from today) and the key from the licence file. False when the expiry file holds
	/// no date.
	/// </summary>
	public bool BaseHelper(bool quiet, bool saving)
	{
		bool result = false;
		if (!saving)
		{
			DateTime expiry = DateTime.Now.Date.AddDays(30d);
			if (File.Exists(ExpiryFile) && !DateTime.TryParse(File.ReadAllText(ExpiryFile), CultureInfo.InvariantCulture, DateTimeStyles.None, out expiry))
			{
				if (!quiet)
				{
					ErrorMessage(string.Format(StringResources.Item(Str_Resources.REP_ERROR_EXPIRY_DATE_1), ExpiryFile));
				}
				return result;
			}
			ExpiryDate = expiry;
			string prefix = StringResources.Item(Str_Resources.REP_LicensePrefix);
			string key = File.Exists(FileNameHndlr.LicenseFile()) ? File.ReadAllText(FileNameHndlr.LicenseFile()) : string.Empty;
			LicenseKey = key.StartsWith(prefix) ? key.Substring(prefix.Length) : string.Empty;
		}
		LicenseMode = DateTime.Now.Date > ExpiryDate ? 1 : 2;
		CompanyName = string.Empty;
		RecordEditor company = new RecordEditor(this, LoadSettings().CompanyID);
		if (company.FileExists && company.LoadRecord(company.Id))
		{
			CompanyName = company.Name;
		}
		result = true;
		return result;
	}

	/// <summary>The data file of the project folder, which ReadData reads.</summary>
	public string DataFileName => Path.Combine(ProjectDir, "Data.csv");

	/// <summary>
	/// The data file Data.csv of the project folder: the first line holds the column names, comma
	/// separated, without quoting. Null when the file is missing.
	/// </summary>
	public DataTable ReadData()
	{
		if (!File.Exists(DataFileName))
		{
			return null;
		}
		DataTable table = new DataTable();
		string[] lines = File.ReadAllLines(DataFileName);
		for (int index = 0; index < lines.Length; index++)
		{
			if (index == 0)
			{
				foreach (string name in lines[0].Split(','))
				{
					table.Columns.Add(name);
				}
			}
			else if (lines[index].Length > 0)
			{
				table.Rows.Add(lines[index].Split(new char[] { ',' }, table.Columns.Count));
			}
		}
		return table;
	}
}
