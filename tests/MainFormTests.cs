using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class MainFormTests
{
	[Fact]
	public void Setup_ShowsSavedTemplateAndPostingFile_AndCancelKeepsThem()
	{
		string dir = Ui.Project();
		RecordEditor company = Templates.Save(new AppHost(new[] { dir }), "Acme");
		File.WriteAllText(Path.Combine(dir, "Settings.ini"), Templates.Settings(company.Id, "/tmp/out.txt"));
		MainForm form = Ui.Start(dir);
		Assert.Equal("Acme", Ui.Get<TextBox>(form, "tb_Company").Text);
		Assert.Equal("/tmp/out.txt", Ui.Get<TextBox>(form, "tb_pathFile").Text);
		Assert.Equal(string.Format(StringResources.Item(Str_Resources.REP_Status_Company_1), "Acme"), Ui.Get<ToolStripStatusLabel>(form, "tsCompanyName").Text);
		Ui.Click(form, "tsCancel");
		Assert.False(form.Visible);
		IniFile settings = new IniFile(Path.Combine(dir, "Settings.ini"), true);
		Assert.Equal(company.Id.ToString(), settings.Read("Settings", "CompanyID", ""));
		Assert.Equal("/tmp/out.txt", settings.Read("Settings", "PostingFileName", ""));
	}

	[Fact]
	public void Setup_EndsOnEmptyUserNameOrUnreadableExpiryFile()
	{
		MainForm form = Ui.Start(Ui.Project("Settings.ini", "[Settings]\nUserName=\n"));
		Assert.False(form.Visible);
		Assert.Empty(Ui.Messages);
		string dir = Ui.Project();
		File.WriteAllText(new AppHost(new[] { dir }).ExpiryFile, "no date");
		form = Ui.Start(dir);
		Assert.False(form.Visible);
		Assert.StartsWith("The expiry file", Assert.Single(Ui.Messages));
	}

	[Fact]
	public void Browse_OpensInFolderOfTypedPath_AndTakesChosenName()
	{
		string dir = Ui.Project();
		MainForm form = Ui.Start(dir);
		Ui.Get<TextBox>(form, "tb_pathFile").Text = Path.Combine(dir, "old.txt");
		string initial = null;
		Ui.ChooseFile("chosen.txt", folder => initial = folder);
		Ui.Click(form, "btnBrowse");
		Assert.Equal(dir, initial);
		Assert.Equal(Path.Combine(dir, "chosen.txt"), Ui.Get<TextBox>(form, "tb_pathFile").Text);
		form.Close();
	}

	[Fact]
	public void ShutDown_DeletesConfirmationFile()
	{
		string dir = Ui.Project("Confirmation.cfg", "UserName=x");
		MainForm form = Ui.Start(dir);
		Ui.Click(form, "tsHalt");
		Assert.False(File.Exists(Path.Combine(dir, "Confirmation.cfg")));
		form.Close();
	}

	[Fact]
	public void Escape_ClosesWritesSettingsAndRemovesMessageFile()
	{
		string dir = Ui.Project();
		MainForm form = Ui.Start(dir);
		AppHost host = form.GetContext();
		host.Message("left", false);
		Ui.Get<TextBox>(form, "tb_pathFile").Text = "typed.txt";
		host.LoadSettings().PostingFileName = "typed.txt";
		Ui.Call(form, "checkKeyDown", form, new KeyEventArgs(Keys.Escape));
		Assert.False(form.Visible);
		Assert.Equal("typed.txt", new IniFile(Path.Combine(dir, "Settings.ini"), true).Read("Settings", "PostingFileName", ""));
		Assert.False(File.Exists(host.FileNameHndlr.MessageFile()));
	}

	[Fact]
	public void HandbookAndCalculator_ShowShippedHandbook()
	{
		string dir = Ui.Project("viewer", "#!/bin/sh\necho \"$@\" >> \"$0.out\"\n");
		string viewer = Path.Combine(dir, "viewer");
		System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
		Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
		MainForm form = Ui.Start(dir);
		Ui.Click(form, "tsHelp");
		Ui.Call(form, "doLinkUsageCalc", form, new LinkLabelLinkClickedEventArgs(null));
		for (int i = 0; i < 100 && (!File.Exists(viewer + ".out") || File.ReadAllLines(viewer + ".out").Length < 2); i++)
		{
			Ui.Pump(50);
		}
		string handbook = form.GetContext().HelpFileName;
		Assert.True(File.Exists(handbook));
		Assert.All(File.ReadAllLines(viewer + ".out"), line => Assert.StartsWith(handbook, line));
		Assert.Equal(2, File.ReadAllLines(viewer + ".out").Length);
		form.Close();
	}

	[Fact]
	public void ExpiryLink_EnabledWithin30Days_WarnsExpiringUntilEndThenExpired()
	{
		string dir = Ui.Project();
		string expiry = new AppHost(new[] { dir }).ExpiryFile;
		File.WriteAllText(expiry, DateTime.Today.AddDays(31).ToString(System.Globalization.CultureInfo.InvariantCulture));
		MainForm form = Ui.Start(dir);
		LinkLabel link = Ui.Get<LinkLabel>(form, "lk_YearPrompt");
		Assert.True(link.Visible);
		Assert.False(link.Enabled);
		form.Close();
		File.WriteAllText(expiry, DateTime.Today.ToString(System.Globalization.CultureInfo.InvariantCulture));
		form = Ui.Start(dir);
		link = Ui.Get<LinkLabel>(form, "lk_YearPrompt");
		Assert.True(link.Enabled);
		Assert.Equal(string.Format(StringResources.Item(Str_Resources.REP_ExpiryDate_1), DateTime.Today.ToShortDateString()), link.Text);
		Ui.Call(form, "doLinkYearPrompt", link, new LinkLabelLinkClickedEventArgs(null));
		Assert.Equal(new[] { StringResources.Item(Str_Resources.REP_LicenseExpiring) }, Ui.Messages);
		form.Close();
		File.WriteAllText(expiry, DateTime.Today.AddDays(-1).ToString(System.Globalization.CultureInfo.InvariantCulture));
		form = Ui.Start(dir);
		Assert.False(Ui.Get<LinkLabel>(form, "lk_YearPrompt").Visible);
		Ui.Call(form, "showExpiryNotice");
		Assert.Equal(new[] { StringResources.Item(Str_Resources.REP_LicenseExpired) }, Ui.Messages);
		form.Close();
	}

	[Fact]
	public void Timer_BringsWindowForwardOnceAfterTwoSeconds()
	{
		MainForm form = Ui.Start(Ui.Project());
		Timer timer = Ui.Get<Timer>(form, "timer");
		Assert.True(timer.Enabled);
		Ui.Pump(1500);
		Assert.True(timer.Enabled);
		Ui.Pump(1000);
		Assert.False(timer.Enabled);
		form.Close();
	}
}
