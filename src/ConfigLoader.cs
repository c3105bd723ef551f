using System;
using System.IO;

/// <summary>
/// The settings of the project folder, kept in its Settings.ini. CleanUp writes them back; without
/// a project folder, or when it could not be created, nothing is read or written.
/// </summary>
internal sealed class ConfigLoader
{
	private const string Section = "Settings";

	private AppHost host;

	private IniFile iniFile;

	public ConfigLoader(AppHost host)
	{
		this.host = host;
		iniFile = new IniFile(Path.Combine(host.ProjectDir, "Settings.ini"), host.hasProjectDir);
		UserName = iniFile.Read(Section, "UserName", Environment.UserName);
		PostingFileName = iniFile.Read(Section, "PostingFileName", string.Empty);
		Guid id;
		Guid.TryParse(iniFile.Read(Section, "CompanyID", string.Empty), out id);
		CompanyID = id;
	}

	public string UserName { get; set; }

	public bool hasUsername => !string.IsNullOrEmpty(UserName);

	public string PostingFileName { get; set; }

	/// <summary>The chosen company template; Guid.Empty when none is chosen.</summary>
	public Guid CompanyID { get; set; }

	public void CleanUp()
	{
		iniFile.Write(Section, "UserName", UserName, false);
		iniFile.Write(Section, "CompanyID", CompanyID.ToString(), false);
		iniFile.Write(Section, "PostingFileName", PostingFileName, false);
		if (Directory.Exists(host.ProjectDir))
		{
			iniFile.Save();
		}
	}

	/// <summary>Halts the configured posting: the confirmation file of the last save is deleted.</summary>
	public void Halt() => File.Delete(host.FileNameHndlr.ConfirmationFile());
}
