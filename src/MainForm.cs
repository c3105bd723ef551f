/*
 * Hosts the posting setup window: doLoad runs setup(), which loads settings and fills the form,
 * and closes the form if any step fails. Once the form is shown, the designer timer fires a single
 * tick about 2 seconds later, which stops the timer and restores the window to the foreground.
 * Every user action stops that timer first. Save checks the company, path and folder, then writes
 * the configuration and licence files, starts posting and closes the form on success. SetContext
 * must be called before the form loads, because every handler reaches the shared AppHost through
 * GetContext().
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>class for the GUI interface for create/load posting setups.</summary>
internal sealed partial class MainForm : Form {
    #region Dependency Methods

    /// <summary>
    /// Win32 imports used in this file only by doRestoreForm to un-minimise the window and pull it
    /// to the front.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SystemParametersInfo")]
    public static extern bool SystemParametersInfo(uint uiAction, uint uiParam, uint pvParam, uint fWinIni);
    [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
    public static extern bool SetForegroundWindow(IntPtr hWnd);
    [DllImport("User32.dll", EntryPoint = "ShowWindowAsync")]
    private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

    #endregion

    /// <summary>
    /// Only the controls are built here, so context is still null; loading the form before
    /// SetContext would fail at the first GetContext() call in setup.
    /// </summary>
    public MainForm() {
        InitializeComponent();
    }

    #region Properties
    /// <summary>
    /// Single AppHost shared by every handler for settings, messages, licence state and file names.
    /// </summary>
    private AppHost context;

    public AppHost GetContext() {
        return context;
    }
    public void SetContext(AppHost value) {
        context = value;
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Runs each step in order and returns false at the first one that fails. Started is reached
    /// only when all steps pass, and doLoad closes the form on a false result.
    /// </summary>
    private bool setup() {
        bool result = false;
        GetContext().Message(StringResources.Item(Str_Resources.REP_Text_SetupApp), false);
        // Without a project directory setup fails here, and this method shows no error for it.
        if (!GetContext().hasProjectDir) return result;
        // create project sub-directory
        if (!(Directory.Exists(GetContext().ProjectDir))) {
            // A failed directory creation is reported with the path and the exception text, and
            // setup stops.
            try {
                Directory.CreateDirectory(GetContext().ProjectDir);
            } catch (Exception ex) {
                GetContext().ErrorMessage(string.Format(StringResources.Item(Str_Resources.REP_ERROR_CANT_CREATE_PROJECT_DIR), GetContext().ProjectDir, ex.Message));
                return result;
            }
        }

        // Settings are given a fresh ConfigLoader bound to this context before any settings value
        // is read below.
        GetContext().LoadSettings(new ConfigLoader(GetContext()));
        // A settings object with no username ends setup.
        if (!GetContext().LoadSettings().hasUsername) return result;
        // Setup calls BaseHelper with a second argument of false, while doSave calls it with true.
        if (!GetContext().BaseHelper(false, false)) return result;
        // Status labels are filled before the form fields.
        updateStatus();
        // now load data into form objects
        setFormData(false);
        // application is setup
        GetContext().Started();
        result = true;
        return result;
    }
    /// <summary>
    /// The saved posting file name is loaded only when CompanyChange is false. In both cases, a
    /// loaded company record whose OwnPostingFile flag is set overrides the path.
    /// </summary>
    private void setFormData(bool CompanyChange) {
        // set posting file name
        if (!CompanyChange) tb_pathFile.Text = GetContext().LoadSettings().PostingFileName;
        // set status
        tb_Company.Text = StringResources.Item(Str_Resources.REP_NoCompany_label);
        // Guid.Empty means no company is chosen, so tb_Company keeps the placeholder text.
        if (GetContext().LoadSettings().CompanyID != Guid.Empty) {
            // The company name and path are used only when the record file exists and LoadRecord
            // succeeds; otherwise tb_Company keeps the placeholder.
            RecordEditor c = new RecordEditor(GetContext(), GetContext().LoadSettings().CompanyID);
            if (c.FileExists && c.LoadRecord(GetContext().LoadSettings().CompanyID)) {
                tb_Company.Text = c.Name;
                // use the file name stored with the company record
                if (c.OwnPostingFile) tb_pathFile.Text = c.PostingFileName;
            }
        }
    }
    /// <summary>close the form.</summary>
    private void closeForm() {
        Close();
    }
    /// <summary>perform close actions.</summary>
    private void formClose() {
        // Runs on FormClosed, so it also follows closeForm after a save or cancel. The message
        // file is deleted only if it exists.
        GetContext().LoadSettings().CleanUp();
        if (File.Exists(GetContext().FileNameHndlr.MessageFile()))
            File.Delete(GetContext().FileNameHndlr.MessageFile());
    }
    /// <summary>stop the timer.</summary>
    private void timerStop() {
        timer.Enabled = false;
    }
    /// <summary>restore the form and bring it to the front.</summary>
    private void doRestoreForm() {
        // Any exception is discarded, so a failed restore never reaches the user.
        try {
            // Restore Window and send to front
            if (this.WindowState == FormWindowState.Minimized) {
                SystemParametersInfo(0x2001, 0, 0, 3);   // Disable the foreground lock timeout
                ShowWindowAsync(this.Handle, 1);   // Restore with normal size
                SetForegroundWindow(this.Handle);   // Bring the window in the foreground.
                SystemParametersInfo(0x2001, 200000, 200000, 3);   // Restore foreground lock timeout
            }
            // set focus to main form
            TopMost = true;
            // Setting TopMost on and then off raises the window above others without leaving it
            // pinned on top.
            TopMost = false;
        } catch {
        }
    }
    /// <summary>start a timer.</summary>
    private void timerStart() {
        timer.Enabled = true;
    }
    /// <summary>performs any actions when the form is loaded.</summary>
    private void doLoad(object sender, EventArgs e) {
        // Calling Close during Load ends the form before it is ever shown.
        if (!setup()) Close();
    }
    /// <summary>performs any actions when the form is shown.</summary>
    private void doShow(object sender, EventArgs e) {
        // The timer starts only once the form is visible, and tickTimer stops it on the first
        // tick, so the restore runs once.
        timerStart();
        // Exceptions from focusing the path box are ignored.
        try {
            tb_pathFile.Select();
        } catch {
        }
    }
    private void doFormClosed(object sender, FormClosedEventArgs e) {
        formClose();
    }
    private void doActivate(object sender, EventArgs e) {
        doActivate();
    }
    /// <summary>activate a company key and reload the form data.</summary>
    private void doActivate() {
        // Stopping the timer keeps a pending restore tick from firing during the action. Every
        // handler below does the same.
        timerStop();
        KeyActivator activator = new KeyActivator(GetContext());
        // Activation gets the current CompanyID, which may be Guid.Empty. On success the new ID is
        // stored and setFormData(true) keeps the typed path unless the company record has its own
        // posting file.
        activator.Activate(GetContext().LoadSettings().CompanyID);
        if (activator.Succeeded) {
            GetContext().LoadSettings().CompanyID = activator.CompanyID;
            setFormData(true);
        }
    }
    private void doLoadFileDialog(object sender, EventArgs e) {
        doBrowse();
    }
    /// <summary>Browse for a filepath to write the post setup.</summary>
    private void doBrowse() {
        timerStop();
        // OverwritePrompt is false because doSave asks about overwriting an existing file itself.
        using (SaveFileDialog f = new SaveFileDialog()) {
            f.Title = StringResources.Item(Str_Resources.OFD_Title);
            f.Filter = StringResources.Item(Str_Resources.OFD_Filter);
            f.DefaultExt = StringResources.Item(Str_Resources.OFD_DefaultExt);
            f.OverwritePrompt = false;
            // The dialog opens in the folder that LongPath derives from the current path text.
            f.InitialDirectory = Codec.ValueCodec.LongPath(tb_pathFile.Text);
            if (f.ShowDialog() == DialogResult.OK) {
                tb_pathFile.Text = f.FileName;
            }
        }
    }
    private void doSave(object sender, EventArgs e) {
        doSave();
    }
    /// <summary>Save the setup.</summary>
    private void doSave() {
        string PS_Pathfile;
        string Error;
        string apPath;

        timerStop();

        // Checks run in this order: company chosen, file name given, folder exists, overwrite
        // confirmed. The first one that fails stops the save.
        if (GetContext().LoadSettings().CompanyID == Guid.Empty) {
            GetContext().WarningMessage(StringResources.Item(Str_Resources.DLG_Warning_NO_COMPANY_1));
            return;
        }

        PS_Pathfile = tb_pathFile.Text.Trim();
        if (string.IsNullOrEmpty(PS_Pathfile)) {
            GetContext().WarningMessage(StringResources.Item(Str_Resources.DLG_Warning_NO_FILENAME_1));
            return;
        }

        // The value LongPath returns for the path must name an existing directory, or the save is
        // refused.
        apPath = Codec.ValueCodec.LongPath(PS_Pathfile);

        if (String.IsNullOrEmpty(apPath) || !Directory.Exists(apPath)) {
            GetContext().ErrorMessage(StringResources.Item(Str_Resources.DLG_Warning_SAVESETUPERROR_1));
            return;
        }

        // If the file exists and the user answers anything other than Yes, nothing is written.
        if (File.Exists(PS_Pathfile)
            && MessageBox.Show(string.Format(StringResources.Item(Str_Resources.DLG_Question_FILE_OVERWRITE_1), PS_Pathfile),
            StringResources.Item(Str_Resources.DLG_Warning_Title_1),
            MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;

        // The posting file name is stored before any file is written. A failed configuration write
        // only warns, and the save continues.
        GetContext().LoadSettings().PostingFileName = PS_Pathfile;
        Error = string.Empty;
        if (!FileCopier.Write(GetContext().Configuration, GetContext().FileNameHndlr.ConfirmationFile(), out Error))
            GetContext().ErrorMessage(Error, StringResources.Item(Str_Resources.DLG_WARN_CREATE_CONFIG_FILE_1),
                MessageBoxButtons.OK, MessageBoxIcon.Warning);

        // A failing BaseHelper call stops the save after the configuration write.
        if (!GetContext().BaseHelper(false, true)) return;

        // When LicenseMode is 2 the expiry file is written, and then the licence file if the app
        // is not registered. Either failure shows an error and stops.
        if (GetContext().LicenseMode == 2 && !FileCopier.Write(GetContext().ExpiryDate, GetContext().ExpiryFile, out Error)) {
            MessageBox.Show(Error, StringResources.Item(Str_Resources.DLG_Error_Title_1), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
        }
        if (GetContext().LicenseMode == 2 && !GetContext().IsRegistered
            && !FileCopier.Write(StringResources.Item(Str_Resources.REP_LicensePrefix) + GetContext().LicenseKey, GetContext().FileNameHndlr.LicenseFile(), out Error)) {
            MessageBox.Show(Error, StringResources.Item(Str_Resources.DLG_Error_Title_1), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
        }
        // When LicenseMode is 1 the save stops with the expired message after the earlier files
        // have been written.
        if (GetContext().LicenseMode == 1) {
            GetContext().ErrorMessage(StringResources.Item(Str_Resources.REP_ERROR_LICENSE_EXPIRED));
            return;
        }

        updateStatus();

        GetContext().Message(StringResources.Item(Str_Resources.REP_PostingPreparation), false);
        InstallerRunner mgr = new InstallerRunner(GetContext());
        // If posting fails to start, Started is called again and the form stays open for another
        // try.
        if (!mgr.StartPosting(PS_Pathfile)) {
            GetContext().Started();
            return;
        }
        // A posting result that is not visible only warns, and the form still closes.
        if (!mgr.PostingResult.Visible)
            GetContext().WarningMessage(string.Format(StringResources.Item(Str_Resources.REP_WARN_POSTING_INCOMPLETE_1), PS_Pathfile));
        closeForm();
    }
    private void doHalt(object sender, EventArgs e) {
        doHalt();
    }
    /// <summary>halt the configured posting.</summary>
    private void doHalt() {
        timerStop();
        // Halting leaves the form open.
        GetContext().LoadSettings().Halt();
    }
    private void doCancel(object sender, EventArgs e) {
        doCancel();
    }
    /// <summary>perform cancel</summary>
    private void doCancel() {
        timerStop();
        closeForm();
    }
    private void doRegister(object sender, EventArgs e) {
        doRegister();
    }
    /// <summary>open the registration and refresh the status.</summary>
    private void doRegister() {
        timerStop();
        // Labels are refreshed after Register returns so a new key or company name shows at once.
        RegistrationForm f = new RegistrationForm(GetContext());
        f.Register();
        updateStatus();
    }
    private void doHelp(object sender, EventArgs e) {
        doHelp();
    }
    /// <summary>perform help command.</summary>
    private void doHelp() {
        timerStop();
        // The usage calculator link also opens this same help topic.
        Help.ShowHelp(this, GetContext().HelpFileName, StringResources.Item(Str_Resources.DLG_HELP_NAVIGATOR_1));
    }
    /// <summary>show the licence expiry date and the status labels.</summary>
    private void updateStatus() {
        // The expiry link is shown only when LicenseMode is 2. It is enabled when expiry is within
        // 30 days or already past: with expiry 20 days ahead, today plus 30 is later, so it is
        // enabled; with expiry 45 days ahead it stays disabled.
        if (GetContext().LicenseMode == 2) {
            lk_YearPrompt.Visible = true;
            lk_YearPrompt.Text = string.Format(StringResources.Item(Str_Resources.REP_ExpiryDate_1), GetContext().ExpiryDate.ToShortDateString());
            lk_YearPrompt.Enabled = false;
            if (DateTime.Now.Date.AddDays(30d) > GetContext().ExpiryDate) lk_YearPrompt.Enabled = true;
        }
        tsLicenseKey.Text = string.Format(StringResources.Item(Str_Resources.REP_Status_LicenseKey_1), GetContext().LicenseKey);
        tsCompanyName.Text = string.Format(StringResources.Item(Str_Resources.REP_Status_Company_1), GetContext().CompanyName);
    }
    /// <summary>stop the timer and restore the form.</summary>
    private void tickTimer(object sender, EventArgs e) {
        // Stopping first makes the timer one-shot.
        timerStop();
        doRestoreForm();
    }
    /// <summary>enter performs save, escape performs cancel.</summary>
    private void checkKeyDown(object sender, KeyEventArgs e) {
        // The designer sets KeyPreview, so Enter in any control, including the path box, clicks
        // the Reset Fields button, whose handler is doSave.
        if (e.KeyCode == Keys.Enter) {
            tsSave.PerformClick();
        }
        if (e.KeyCode == Keys.Escape) {
            tsCancel.PerformClick();
        }
    }
    private void doLinkUsageCalc(object sender, LinkLabelLinkClickedEventArgs e) {
        doHelp();
    }
    private void doLinkYearPrompt(object sender, LinkLabelLinkClickedEventArgs e) {
        showExpiryNotice();
    }
    /// <summary>show whether the licence has expired or is about to expire.</summary>
    private void showExpiryNotice() {
        timerStop();
        string message = string.Empty;
        // Only a day after ExpiryDate counts as expired; the expiry day itself gives the expiring
        // message.
        if (DateTime.Now.Date > GetContext().ExpiryDate) {
            message = StringResources.Item(Str_Resources.REP_LicenseExpired);
        } else {
            message = StringResources.Item(Str_Resources.REP_LicenseExpiring);
        }
        GetContext().WarningMessage(message);
    }
    #endregion
}
