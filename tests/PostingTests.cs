using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Xunit;

public class PostingTests
{
	private static readonly string Separator = StringResources.GetString(1760105155);

	/// <summary>A project with a data file of three rows and a template whose columns use every rule.</summary>
	private static RecordEditor Project(out string dir, bool withData = true)
	{
		dir = Ui.Project("look.txt", "A1=Coffee\n");
		if (withData)
		{
			File.WriteAllText(Path.Combine(dir, "Data.csv"), "Code,Name,Price\nA1,Cof;fee,2.50\nB2,Te;a,\nC3,Ju;ice,1.5\n");
		}
		RecordEditor record = new RecordEditor(new AppHost(new[] { dir }), Guid.NewGuid()) { Name = "Acme", Separator = ";", Prefix = "<", Suffix = ">", Header = "H", Footer = "F" };
		Templates.Column(record, "Name:2");
		Templates.Column(record, "Code" + Separator + Codec.ValueCodec.Encode("-") + Separator + "Name", limit: 2, repeat: 3);
		Templates.Column(record, "Price", dataType: 1);
		Templates.Column(record, "Code", lookup: Path.Combine(dir, "look.txt"));
		record.SaveRecord();
		return record;
	}

	[Fact]
	public void Save_WritesSetupAndLicenceFilesAndThePostingThroughTheTemplate()
	{
		string dir;
		RecordEditor record = Project(out dir);
		string posting = Path.Combine(dir, "post.txt");
		File.WriteAllText(Path.Combine(dir, "Settings.ini"), Templates.Settings(record.Id, posting));
		MainForm form = Ui.Start(dir);
		AppHost host = form.GetContext();
		Ui.Call(form, "checkKeyDown", form, new KeyEventArgs(Keys.Enter));
		Assert.Empty(Ui.Messages);
		Assert.Equal("H\n<fee;1-C;2,50;Coffee>\n<a;2-T;" + StringResources.GetString(1760111876) + ";B2>\n<ice;3-J;1,5;C3>\nF\n", File.ReadAllText(posting).Replace(Environment.NewLine, "\n"));
		Assert.Contains("CompanyID=" + record.Id, File.ReadAllText(host.FileNameHndlr.ConfirmationFile()));
		Assert.Equal(DateTime.Today.AddDays(30), DateTime.Parse(File.ReadAllText(host.ExpiryFile), CultureInfo.InvariantCulture));
		Assert.Equal(StringResources.Item(Str_Resources.REP_LicensePrefix), File.ReadAllText(host.FileNameHndlr.LicenseFile()));
		Assert.False(form.Visible);
		PostingResult result = Assert.IsType<PostingResult>(host.MainForm);
		Assert.True(result.Visible);
		Assert.Contains("<fee;1-C;2,50;Coffee>", Ui.Get<TextBox>(result, "resultTextBox").Text);
		bool ended = false;
		host.ThreadExit += (s, e) => ended = true;
		result.Close();
		Ui.Pump(100);
		Assert.True(ended);
	}

	[Fact]
	public void Save_WritesNothingWithoutCompanyOrFileNameOrFolder_OrWhenOverwriteIsRefused()
	{
		string dir;
		RecordEditor record = Project(out dir);
		MainForm form = Ui.Start(dir);
		TextBox path = Ui.Get<TextBox>(form, "tb_pathFile");
		path.Text = Path.Combine(dir, "post.txt");
		Ui.Click(form, "tsSave");
		form.GetContext().LoadSettings().CompanyID = record.Id;
		path.Text = " ";
		Ui.Click(form, "tsSave");
		path.Text = Path.Combine(dir, "missing", "post.txt");
		Ui.Click(form, "tsSave");
		path.Text = Path.Combine(dir, "look.txt");
		Ui.Answer = DialogResult.No;
		Ui.Click(form, "tsSave");
		Assert.Equal(new[]
		{
			StringResources.Item(Str_Resources.DLG_Warning_NO_COMPANY_1), StringResources.Item(Str_Resources.DLG_Warning_NO_FILENAME_1),
			StringResources.Item(Str_Resources.DLG_Warning_SAVESETUPERROR_1), string.Format(StringResources.Item(Str_Resources.DLG_Question_FILE_OVERWRITE_1), path.Text)
		}, Ui.Messages);
		Assert.Equal("A1=Coffee\n", File.ReadAllText(path.Text));
		Assert.False(File.Exists(Path.Combine(dir, "post.txt")));
		Assert.False(File.Exists(form.GetContext().FileNameHndlr.ConfirmationFile()));
		Assert.True(form.Visible);
		form.Close();
	}

	[Fact]
	public void Save_StopsWithWindowOpenWhenLicenceExpiredOrDataFileMissing()
	{
		foreach (bool expired in new[] { true, false })
		{
			string dir;
			RecordEditor record = Project(out dir, expired);
			string posting = Path.Combine(dir, "post.txt");
			File.WriteAllText(Path.Combine(dir, "Settings.ini"), Templates.Settings(record.Id, posting));
			if (expired)
			{
				File.WriteAllText(new AppHost(new[] { dir }).ExpiryFile, DateTime.Today.AddDays(-1).ToString(CultureInfo.InvariantCulture));
			}
			MainForm form = Ui.Start(dir);
			Ui.Click(form, "tsSave");
			Assert.Equal(expired ? StringResources.Item(Str_Resources.REP_ERROR_LICENSE_EXPIRED) : string.Format(StringResources.Item(Str_Resources.REP_ERROR_NO_DATA_FILE_1), Path.Combine(dir, "Data.csv")), Assert.Single(Ui.Messages));
			Assert.False(File.Exists(posting));
			Assert.True(form.Visible);
			form.Close();
		}
	}

	[Fact]
	public void BuildValue_PartsPiecesAndLinks()
	{
		RecordEditor record = Project(out string dir);
		DataTable data = new AppHost(new[] { dir }).ReadData();
		Assert.Equal("fee", Value(record, "Name:2", data.Rows[0]));
		Assert.Equal("", Value(record, "Name:3", data.Rows[0]));
		Assert.Equal("A1~x", Value(record, "Missing" + Separator + "Code" + Separator + Codec.ValueCodec.Encode("~x"), data.Rows[0]));
		record.Separator = "";
		Assert.Equal("", Value(record, "Name:1", data.Rows[0]));
	}

	[Fact]
	public void BuildValue_LookupLimitRepeatAndNumberRules()
	{
		RecordEditor record = Project(out string dir);
		AppHost host = Ui.Host(dir);
		record.Host = host;
		DataRow row = host.ReadData().Rows[0];
		Assert.Equal("A1", Value(record, "Code", row, lookup: Path.Combine(dir, "none.txt")));
		Assert.Equal(new[] { string.Format(StringResources.GetString(1760125146), Path.Combine(dir, "none.txt")) }, Ui.Messages);
		Assert.Equal("of;fee", Value(record, "Name", row, limit: 2));
		Assert.Equal("Cof;fee", Value(record, "Name", row, limit: 9));
		Assert.Equal("Cof;fee", Value(record, "Name", row, limit: 2, repeat: 9));
		Assert.Equal("2,5", Value(record, "Price", row, dataType: 1, limit: 1, repeat: 3));
	}

	private static string Value(RecordEditor record, string names, DataRow row, int dataType = 0, int limit = 0, int repeat = 0, string lookup = null)
	{
		((DataTable)record.Records.DataSource).Rows.Clear();
		Templates.Column(record, names, dataType, limit, repeat, lookup);
		return record.BuildValue(row);
	}
}
