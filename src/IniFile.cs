using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

/// <summary>
/// A settings file of [section] lines and key=value lines; lines that start with ';' are
/// comments. Read answers the default when a key is missing or unreadable.
/// </summary>
internal sealed class IniFile
{
	private string path;

	private Dictionary<string, Dictionary<string, string>> sections = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

	public IniFile(string path, bool load)
	{
		this.path = path;
		if (!load || !File.Exists(path))
		{
			return;
		}
		string section = string.Empty;
		foreach (string line in File.ReadAllLines(path))
		{
			string text = line.Trim();
			int index = line.IndexOf('=');
			if (text.StartsWith("[") && text.EndsWith("]"))
			{
				section = text.Substring(1, text.Length - 2);
			}
			else if (!text.StartsWith(";") && index > 0)
			{
				Write(section, line.Substring(0, index).Trim(), line.Substring(index + 1), false);
			}
		}
	}

	public string Read(string section, string key, string value)
	{
		Dictionary<string, string> keys;
		string text;
		if (sections.TryGetValue(section, out keys) && keys.TryGetValue(key, out text))
		{
			return text;
		}
		return value;
	}

	public int Read(string section, string key, int value)
	{
		int result;
		return int.TryParse(Read(section, key, string.Empty), NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : value;
	}

	public bool Read(string section, string key, bool value)
	{
		bool result;
		return bool.TryParse(Read(section, key, string.Empty), out result) ? result : value;
	}

	public void Write(string section, string key, string value, bool save)
	{
		if (!sections.ContainsKey(section))
		{
			sections[section] = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		}
		sections[section][key] = value;
		if (save)
		{
			Save();
		}
	}

	public void Write(string section, string key, int value, bool save) => Write(section, key, value.ToString(CultureInfo.InvariantCulture), save);

	public void Write(string section, string key, bool value, bool save) => Write(section, key, value.ToString(), save);

	public void Save()
	{
		StringBuilder text = new StringBuilder();
		foreach (KeyValuePair<string, Dictionary<string, string>> section in sections)
		{
			text.AppendLine("[" + section.Key + "]");
			foreach (KeyValuePair<string, string> entry in section.Value)
			{
				text.AppendLine(entry.Key + "=" + entry.Value);
			}
		}
		File.WriteAllText(path, text.ToString());
	}

	public void Close() => sections.Clear();
}
