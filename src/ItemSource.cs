using System;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// The lookup file of a column: lines of key=value, and a value that matches a key is replaced
/// by that key's text.
/// </summary>
internal sealed class ItemSource
{
	private AppHost post;

	private string value;

	public ItemSource(AppHost post)
	{
		this.post = post;
	}

	public string Value() => value;

	public void SetValue(string value) => this.value = value;

	/// <summary>Picks the lookup file in the project folder; true on OK.</summary>
	public bool Execute()
	{
		bool result = false;
		using (OpenFileDialog dialog = new OpenFileDialog())
		{
			dialog.Title = "Lookup file";
			dialog.InitialDirectory = post.ProjectDir;
			dialog.FileName = Value();
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				SetValue(dialog.FileName);
				result = true;
			}
		}
		return result;
	}

	/// <summary>False when the lookup file is missing; a value that no key matches stays.</summary>
	public static bool TryLookup(string source, ref string value)
	{
		bool result = false;
		if (!File.Exists(source))
		{
			return result;
		}
		foreach (string line in File.ReadAllLines(source))
		{
			int index = line.IndexOf('=');
			if (index >= 0 && line.Substring(0, index) == value)
			{
				value = line.Substring(index + 1);
				break;
			}
		}
		result = true;
		return result;
	}
}
