using System;
using System.IO;

/// <summary>
/// The names of the program's own files. The message file lies in the temp folder, the
/// confirmation file in the project folder, the licence and expiry files in the user's
/// application data folder.
/// </summary>
internal sealed class FileNameHndlr
{
	private AppHost host;

	public FileNameHndlr(AppHost host)
	{
		this.host = host;
	}

	public string MessageFile() => Path.Combine(Path.GetTempPath(), "PostingSetup.msg");

	public string ConfirmationFile() => Path.Combine(host.ProjectDir, "Confirmation.cfg");

	public string LicenseFile() => DataFile("License.key");

	/// <summary>A file in the user's application data folder, which is created when missing.</summary>
	public string DataFile(string name)
	{
		string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PostingSetup");
		Directory.CreateDirectory(folder);
		return Path.Combine(folder, name);
	}
}
