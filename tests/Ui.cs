using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the program's windows in a test: fresh project and per-user data folders, the main window
/// joined as Program joins it, modal windows driven from timers, message boxes answered and kept.
/// </summary>
internal static class Ui
{
	public static readonly List<string> Messages = new List<string>();

	public static DialogResult Answer = DialogResult.OK;

	private static Timer messageTimer;

	/// <summary>A new project folder holding the given files (name, text, name, text …).</summary>
	public static string Project(params string[] files)
	{
		string data = Path.Combine(Path.GetTempPath(), "ps-data-" + Guid.NewGuid());
		Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
		string dir = Path.Combine(Path.GetTempPath(), "ps-" + Guid.NewGuid());
		Directory.CreateDirectory(dir);
		for (int i = 0; i < files.Length; i += 2)
		{
			File.WriteAllText(Path.Combine(dir, files[i]), files[i + 1]);
		}
		return dir;
	}

	/// <summary>The host of a folder, with message boxes answered from now on.</summary>
	public static AppHost Host(string dir)
	{
		Messages.Clear();
		Answer = DialogResult.OK;
		messageTimer?.Dispose();
		messageTimer = new Timer { Interval = 50 };
		messageTimer.Tick += (s, e) =>
		{
			Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible && f.DialogResult == DialogResult.None);
			if (box != null)
			{
				Messages.Add(Get<string>(box, "msgbox_text"));
				box.DialogResult = Answer;
			}
		};
		messageTimer.Start();
		AppHost host = new AppHost(dir == null ? new string[0] : new[] { dir });
		return host;
	}

	/// <summary>The main window on a folder, joined and shown as Program does.</summary>
	public static MainForm Start(string dir)
	{
		AppHost host = Host(dir);
		MainForm form = new MainForm();
		form.SetContext(host);
		host.MainForm = form;
		form.Show();
		Pump(100);
		return form;
	}

	/// <summary>A step's failure; its window is cancelled, and the next Click throws it.</summary>
	private static Exception failure;

	/// <summary>Runs step on the next T (of the type name, when given) shown, from its own message loop.</summary>
	public static void When<T>(Action<T> step, string typeName = null) where T : Form
	{
		Timer timer = new Timer { Interval = 50 };
		timer.Tick += (s, e) =>
		{
			T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && (typeName == null || f.GetType().Name == typeName));
			if (form != null)
			{
				timer.Dispose();
				form.BeginInvoke(new Action(() =>
				{
					try
					{
						step(form);
					}
					catch (Exception ex)
					{
						failure = ex;
						form.DialogResult = DialogResult.Cancel;
					}
				}));
			}
		};
		timer.Start();
	}

	/// <summary>Answers the next file dialog with the file name, and tells the folder it opened in.</summary>
	public static void ChooseFile(string fileName, Action<string> folder)
	{
		When<Form>(dialog =>
		{
			FileDialog owner = Get<FileDialog>(dialog, "owner");
			folder(owner.InitialDirectory);
			Get<ComboBox>(owner, "fileNameComboBox").Text = fileName;
			Click(owner, "openSaveButton");
		}, "DialogForm");
	}

	public static void Pump(int milliseconds)
	{
		DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
		while (DateTime.Now < end)
		{
			Application.DoEvents();
			System.Threading.Thread.Sleep(10);
		}
	}

	public static T Get<T>(object target, string name)
	{
		FieldInfo field = null;
		for (Type type = target.GetType(); field == null; type = type.BaseType)
		{
			field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
		}
		return (T)field.GetValue(target);
	}

	public static void Click(object target, string name)
	{
		Get<object>(target, name).GetType().GetMethod("PerformClick").Invoke(Get<object>(target, name), null);
		Exception thrown = failure;
		failure = null;
		if (thrown != null)
		{
			throw thrown;
		}
	}

	public static object Call(object target, string name, params object[] args) => target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(target, args);
}

/// <summary>Company templates written through RecordEditor, as the template dialog saves them.</summary>
internal static class Templates
{
	/// <summary>A saved template of plain columns.</summary>
	public static RecordEditor Save(AppHost host, string name, params string[] columns)
	{
		RecordEditor record = new RecordEditor(host, Guid.NewGuid());
		record.Name = name;
		foreach (string column in columns)
		{
			Column(record, column);
		}
		record.SaveRecord();
		return record;
	}

	/// <summary>Adds a column row; a limit, repeat or lookup file turns that rule on.</summary>
	public static void Column(RecordEditor record, string names, int dataType = 0, int limit = 0, int repeat = 0, string lookup = null)
	{
		((System.Data.DataTable)record.Records.DataSource).Rows.Add(names, names, dataType, limit > 0, Math.Max(limit, 1), repeat > 0, Math.Max(repeat, 1), lookup != null, lookup ?? "", "");
	}

	public static string Settings(Guid company, string postingFile) => "[Settings]\nCompanyID=" + company + "\nPostingFileName=" + postingFile + "\n";
}
