/*
 * Keeps one record's scalar settings plus a table of per-column rows, stores them in an IniFile
 * named after the record's Guid, and edits them through a modal dialog. The constructor builds the
 * empty ten-column table behind Records and resets every scalar property. LoadRecord fills the
 * properties and appends rows from the file, and SaveRecord writes them back under one section.
 * EditRecord, CopyRecord and PromptAndSave chain load, dialog and save, and return true only when
 * the save ran. BuildValue turns the row currently selected in Records into text for a given
 * source row, and Records.Position is shared state: SaveRecord moves it and BuildValue reads
 * whichever row is current.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ColumnDataType = valtatec.CPostColumnDataType;

/// <summary>
/// One instance holds one record at a time; each successful LoadRecord overwrites every scalar
/// property with the file's values or their defaults.
/// </summary>
internal sealed class RecordEditor
{
    private AppHost _host;

    private Guid _id;

    private string _name;

    /// <summary>
    /// Wraps the DataTable built by Initialize_Structures; LoadRecord casts DataSource back to
    /// DataTable, so pointing it at another kind of source breaks loading.
    /// </summary>
    private BindingSource _records;

    /// <summary>
    /// Read only by GetColumnValue to split cell text; when it is empty, indexed column references
    /// in BuildValue contribute empty text.
    /// </summary>
    private string _separator;

    private int _offset;

    private int _interval;

    private string _prefix;

    private int _limit;

    private bool _enabled;

    private string _suffix;

    private bool _isActive;

    private string _header;

    private string _footer;

    private bool _visible;

    private string _note;

    private string _comment;

    private bool _ownPostingFile;

    private string _postingFileName;

    private ColumnDataType _kind;

    /// <summary>
    /// One section name shared by every key LoadRecord reads and SaveRecord writes, so both methods
    /// address the same block of the file.
    /// </summary>
    private string _section = StringResources.GetString(1760126749);

    public RecordEditor(AppHost host, Guid id)
    {
        this.Host = host;
        // Records is created here and nowhere else, so the other methods rely on the constructor
        // having run this before any load, save or BuildValue.
        this.Initialize_Structures();
        this.Id = id;
        this.Name = string.Empty;
        this.Separator = string.Empty;
        this.Offset = 0;
        this.Interval = 0;
        this.Prefix = string.Empty;
        this.Limit = 0;
        this.Enabled = false;
        this.Suffix = string.Empty;
        this.IsActive = false;
        this.Header = string.Empty;
        this.Footer = string.Empty;
        this.Visible = false;
        this.Note = string.Empty;
        this.Comment = string.Empty;
        this.OwnPostingFile = false;
        this.PostingFileName = string.Empty;
        // default(ColumnDataType) is the enum's zero member, the same value LoadRecord falls back
        // to when the kind key is absent.
        this.Kind = default(ColumnDataType);
    }

    public AppHost Host
    {
        get
        {
            return this._host;
        }
        set
        {
            this._host = value;
        }
    }

    /// <summary>
    /// Id is the file name stem in GetFilePath, so changing it sends later loads and saves to a
    /// different file.
    /// </summary>
    public Guid Id
    {
        get
        {
            return this._id;
        }
        set
        {
            this._id = value;
        }
    }

    public string Name
    {
        get
        {
            return this._name;
        }
        set
        {
            this._name = value;
        }
    }

    public BindingSource Records
    {
        get
        {
            return this._records;
        }
        set
        {
            this._records = value;
        }
    }

    public string Separator
    {
        get
        {
            return this._separator;
        }
        set
        {
            this._separator = value;
        }
    }

    public int Offset
    {
        get
        {
            return this._offset;
        }
        set
        {
            this._offset = value;
        }
    }

    public int Interval
    {
        get
        {
            return this._interval;
        }
        set
        {
            this._interval = value;
        }
    }

    public string Prefix
    {
        get
        {
            return this._prefix;
        }
        set
        {
            this._prefix = value;
        }
    }

    public int Limit
    {
        get
        {
            return this._limit;
        }
        set
        {
            this._limit = value;
        }
    }

    public bool Enabled
    {
        get
        {
            return this._enabled;
        }
        set
        {
            this._enabled = value;
        }
    }

    public string Suffix
    {
        get
        {
            return this._suffix;
        }
        set
        {
            this._suffix = value;
        }
    }

    public bool IsActive
    {
        get
        {
            return this._isActive;
        }
        set
        {
            this._isActive = value;
        }
    }

    public string Header
    {
        get
        {
            return this._header;
        }
        set
        {
            this._header = value;
        }
    }

    public string Footer
    {
        get
        {
            return this._footer;
        }
        set
        {
            this._footer = value;
        }
    }

    public bool Visible
    {
        get
        {
            return this._visible;
        }
        set
        {
            this._visible = value;
        }
    }

    public string Note
    {
        get
        {
            return this._note;
        }
        set
        {
            this._note = value;
        }
    }

    public string Comment
    {
        get
        {
            return this._comment;
        }
        set
        {
            this._comment = value;
        }
    }

    public bool OwnPostingFile
    {
        get
        {
            return this._ownPostingFile;
        }
        set
        {
            this._ownPostingFile = value;
        }
    }

    public string PostingFileName
    {
        get
        {
            return this._postingFileName;
        }
        set
        {
            this._postingFileName = value;
        }
    }

    public ColumnDataType Kind
    {
        get
        {
            return this._kind;
        }
        set
        {
            this._kind = value;
        }
    }

    /// <summary>
    /// Joins Host.PostTools, the Guid in its default hyphenated form and a fixed suffix with no
    /// separator inserted, so the result lands inside a folder only if PostTools already ends with
    /// its path separator.
    /// </summary>
    public string GetFilePath()
    {
        return this.Host.PostTools + this.Id.ToString() + StringResources.GetString(1760126761);
    }

    /// <summary>
    /// Checked against the disk on every read; LoadRecord uses it to reject a Guid with no file.
    /// </summary>
    public bool FileExists
    {
        get
        {
            return System.IO.File.Exists(this.GetFilePath());
        }
    }

    /// <summary>
    /// Shows the dialog over whatever the instance holds now and saves only on OK; any other dialog
    /// result returns false with nothing written.
    /// </summary>
    public bool PromptAndSave()
    {
        bool flag = false;
        if (this.DialogEditModelShow() == DialogResult.OK)
        {
            flag = this.SaveRecord();
        }
        return flag;
    }

    /// <summary>
    /// Returns false without showing the dialog when loading fails; otherwise works like
    /// PromptAndSave on the loaded values.
    /// </summary>
    public bool EditRecord(Guid id)
    {
        bool flag = false;
        if (!this.LoadRecord(id))
        {
            return flag;
        }
        if (this.DialogEditModelShow() == DialogResult.OK)
        {
            flag = this.SaveRecord();
        }
        return flag;
    }

    public bool CopyRecord(Guid id)
    {
        bool flag = false;
        if (!this.LoadRecord(id))
        {
            return flag;
        }
        // A fresh Guid is assigned before the dialog so SaveRecord writes a new file and the file
        // that was loaded is left as it was.
        this.Id = Guid.NewGuid();
        if (this.DialogEditModelShow() == DialogResult.OK)
        {
            flag = this.SaveRecord();
        }
        return flag;
    }

    /// <summary>
    /// Id is assigned first, so after a failed load the instance still points at the requested
    /// Guid. A missing file is reported through Host.Msgbox and gives false; otherwise each scalar
    /// is read with a default for absent keys before the rows are added.
    /// </summary>
    public bool LoadRecord(Guid id)
    {
        bool flag = false;
        this.Id = id;
        if (!this.FileExists)
        {
            this.Host.Msgbox(string.Format(StringResources.GetString(1760126782), this.GetFilePath()));
            return flag;
        }
        IniFile iniFile = new IniFile(this.GetFilePath(), true);
        this.Name = iniFile.Read(this._section, StringResources.GetString(1760107026), string.Empty);
        this.Separator = iniFile.Read(this._section, StringResources.GetString(1760126605), string.Empty);
        this.Offset = iniFile.Read(this._section, StringResources.GetString(1760126617), 0);
        this.Interval = iniFile.Read(this._section, StringResources.GetString(1760126629), 0);
        this.Prefix = iniFile.Read(this._section, StringResources.GetString(1760126669), string.Empty);
        this.Limit = iniFile.Read(this._section, StringResources.GetString(1760126683), 0);
        this.Enabled = iniFile.Read(this._section, StringResources.GetString(1760126696), false);
        this.Suffix = iniFile.Read(this._section, StringResources.GetString(1760126705), string.Empty);
        this.IsActive = iniFile.Read(this._section, StringResources.GetString(1760126489), false);
        this.Header = iniFile.Read(this._section, StringResources.GetString(1760126505), string.Empty);
        this.Footer = iniFile.Read(this._section, StringResources.GetString(1760126520), string.Empty);
        this.Visible = iniFile.Read(this._section, StringResources.GetString(1760126534), false);
        this.Note = iniFile.Read(this._section, StringResources.GetString(1760126548), string.Empty);
        // Unlike the other text keys, Comment falls back to a resource string instead of empty
        // text when its key is absent.
        this.Comment = iniFile.Read(this._section, StringResources.GetString(1760126586), StringResources.GetString(1760111435));
        this.OwnPostingFile = iniFile.Read(this._section, StringResources.GetString(1760125342), false);
        this.PostingFileName = iniFile.Read(this._section, StringResources.GetString(1760106397), string.Empty);
        // Kind is stored as its integer value by SaveRecord and cast back here; an absent key
        // yields the zero member.
        this.Kind = (ColumnDataType)iniFile.Read(this._section, StringResources.GetString(1760125348), 0);
        DataRow dataRow;
        DataTable dataTable = (DataTable)this.Records.DataSource;
        // Number of row key groups to read; a missing, zero or negative count adds no rows.
        int count = iniFile.Read(this._section, StringResources.GetString(1760125361), 0);
        if (count > 0)
        {
            // Each row's keys come from formatting a per-field template with the index, so rows 0
            // through count-1 each have their own keys. Rows are added after any already in the
            // table; nothing in this method clears it first.
            for (int index = 0; index <= count - 1; index++)
            {
                dataRow = dataTable.NewRow();
                dataRow[StringResources.GetString(1760104877)] = iniFile.Read(this._section, string.Format(StringResources.GetString(1760125376), index.ToString()), string.Empty);
                dataRow[StringResources.GetString(1760104881)] = iniFile.Read(this._section, string.Format(StringResources.GetString(1760125421), index.ToString()), string.Empty);
                dataRow[StringResources.GetString(1760128886)] = iniFile.Read(this._section, string.Format(StringResources.GetString(1760125430), index.ToString()), 0);
                dataRow[StringResources.GetString(1760128647)] = iniFile.Read(this._section, string.Format(StringResources.GetString(1760125184), index.ToString()), false);
                // This column feeds SetLimitValue in BuildValue and defaults to 1, so BuildValue's
                // LimitValue()-1 start index becomes 0; the column feeding SetRepeatValue likewise
                // defaults to 1.
                dataRow[StringResources.GetString(1760128660)] = iniFile.Read(this._section, string.Format(StringResources.GetString(1760125222), index.ToString()), 1);
                dataRow[StringResources.GetString(1760128672)] = iniFile.Read(this._section, string.Format(StringResources.GetString(1760125259), index.ToString()), false);
                dataRow[StringResources.GetString(1760128713)] = iniFile.Read(this._section, string.Format(StringResources.GetString(1760125293), index.ToString()), 1);
                dataRow[StringResources.GetString(1760128725)] = iniFile.Read(this._section, string.Format(StringResources.GetString(1760125298), index.ToString()), false);
                dataRow[StringResources.GetString(1760128763)] = iniFile.Read(this._section, string.Format(StringResources.GetString(1760125073), index.ToString()), string.Empty);
                dataRow[StringResources.GetString(1760110010)] = iniFile.Read(this._section, string.Format(StringResources.GetString(1760125135), index.ToString()), string.Empty);
                dataTable.Rows.Add(dataRow);
            }
        }
        // The file is closed without Save, so loading never writes to it.
        iniFile.Close();
        iniFile = null;
        flag = true;
        return flag;
    }

    /// <summary>
    /// Writes every scalar and then every row under one section, calling Save before Close; it
    /// returns true whenever it runs to the end, as no step reports failure through the return
    /// value.
    /// </summary>
    public bool SaveRecord()
    {
        bool flag = false;
        IniFile iniFile = new IniFile(this.GetFilePath(), true);
        iniFile.Write(this._section, StringResources.GetString(1760107026), this.Name, false);
        iniFile.Write(this._section, StringResources.GetString(1760126605), this.Separator, false);
        iniFile.Write(this._section, StringResources.GetString(1760126617), this.Offset, false);
        iniFile.Write(this._section, StringResources.GetString(1760126629), this.Interval, false);
        iniFile.Write(this._section, StringResources.GetString(1760126669), this.Prefix, false);
        iniFile.Write(this._section, StringResources.GetString(1760126683), this.Limit, false);
        iniFile.Write(this._section, StringResources.GetString(1760126696), this.Enabled, false);
        iniFile.Write(this._section, StringResources.GetString(1760126705), this.Suffix, false);
        iniFile.Write(this._section, StringResources.GetString(1760126489), this.IsActive, false);
        iniFile.Write(this._section, StringResources.GetString(1760126505), this.Header, false);
        iniFile.Write(this._section, StringResources.GetString(1760126520), this.Footer, false);
        iniFile.Write(this._section, StringResources.GetString(1760126534), this.Visible, false);
        iniFile.Write(this._section, StringResources.GetString(1760126548), this.Note, false);
        iniFile.Write(this._section, StringResources.GetString(1760126586), this.Comment, false);
        iniFile.Write(this._section, StringResources.GetString(1760125342), this.OwnPostingFile, false);
        iniFile.Write(this._section, StringResources.GetString(1760106397), this.PostingFileName, false);
        // Stored as int so LoadRecord can read it with an integer default and cast it back.
        iniFile.Write(this._section, StringResources.GetString(1760125348), (int)this.Kind, false);
        // Written before the rows so LoadRecord knows how many indexed key groups follow.
        iniFile.Write(this._section, StringResources.GetString(1760125361), this.Records.Count, false);
        if (this.Records.Count > 0)
        {
            DataRow dataRow;
            for (int index = 0; index <= this.Records.Count - 1; index++)
            {
                // Rows are reached by moving Records.Position, so after saving the current row is
                // the last one, and BuildValue, which reads Records.Current, works on that row
                // afterwards.
                this.Records.Position = index;
                dataRow = ((DataRowView)this.Records.Current).Row;
                iniFile.Write(this._section, string.Format(StringResources.GetString(1760125376), index.ToString()), dataRow[StringResources.GetString(1760104877)].ToString(), false);
                iniFile.Write(this._section, string.Format(StringResources.GetString(1760125421), index.ToString()), dataRow[StringResources.GetString(1760104881)].ToString(), false);
                // These casts need each int and bool cell to hold a value of that type; a DBNull
                // cell makes the cast throw before Save is reached.
                iniFile.Write(this._section, string.Format(StringResources.GetString(1760125430), index.ToString()), (int)dataRow[StringResources.GetString(1760128886)], false);
                iniFile.Write(this._section, string.Format(StringResources.GetString(1760125184), index.ToString()), (bool)dataRow[StringResources.GetString(1760128647)], false);
                iniFile.Write(this._section, string.Format(StringResources.GetString(1760125222), index.ToString()), (int)dataRow[StringResources.GetString(1760128660)], false);
                iniFile.Write(this._section, string.Format(StringResources.GetString(1760125259), index.ToString()), (bool)dataRow[StringResources.GetString(1760128672)], false);
                iniFile.Write(this._section, string.Format(StringResources.GetString(1760125293), index.ToString()), (int)dataRow[StringResources.GetString(1760128713)], false);
                iniFile.Write(this._section, string.Format(StringResources.GetString(1760125298), index.ToString()), (bool)dataRow[StringResources.GetString(1760128725)], false);
                iniFile.Write(this._section, string.Format(StringResources.GetString(1760125073), index.ToString()), dataRow[StringResources.GetString(1760128763)].ToString(), false);
                iniFile.Write(this._section, string.Format(StringResources.GetString(1760125135), index.ToString()), dataRow[StringResources.GetString(1760110010)].ToString(), false);
            }
        }
        iniFile.Save();
        iniFile.Close();
        iniFile = null;
        flag = true;
        return flag;
    }

    /// <summary>
    /// The settings come from the row currently selected in Records, not from source; source only
    /// supplies cell text for column references.
    /// </summary>
    public string BuildValue(DataRow source)
    {
        string value = string.Empty;
        DataRow dataRow = ((DataRowView)this.Records.Current).Row;
        // The selected row's fields are copied into a ColumnSettings whose Rows() then supply the
        // parts that are joined below.
        ColumnSettings settings = new ColumnSettings(this.Host, false);
        settings.SetColumnNames(dataRow[StringResources.GetString(1760104877)].ToString());
        settings.SetDataType((ColumnDataType)dataRow[StringResources.GetString(1760128886)]);
        settings.SetLimitEnabled((bool)dataRow[StringResources.GetString(1760128647)]);
        settings.SetLimitValue((int)dataRow[StringResources.GetString(1760128660)]);
        settings.SetRepeatEnabled((bool)dataRow[StringResources.GetString(1760128672)]);
        settings.SetRepeatValue((int)dataRow[StringResources.GetString(1760128713)]);
        settings.SetTextEnabled((bool)dataRow[StringResources.GetString(1760128725)]);
        settings.SetTextSource(dataRow[StringResources.GetString(1760128763)].ToString());
        settings.SetDescription(dataRow[StringResources.GetString(1760110010)].ToString());
        // If ClearRows reports false, or settings then has no rows, the result is empty text.
        if (!settings.ClearRows())
        {
            return value;
        }
        if (settings.Rows().Count < 1)
        {
            return value;
        }
        string part;
        string columnName;
        string cell;
        int columnIndex;
        for (int index = 0; index <= settings.Rows().Count - 1; index++)
        {
            settings.Rows().Position = index;
            part = ((DataRowView)settings.Rows().Current).Row[StringResources.GetString(1760104877)].ToString();
            // Parts parsed as column references are split into a column name and an index; any
            // other part goes through Codec.ValueCodec.Decode and is appended as returned.
            if (ColumnSettings.ParseColumnKind(part) == ColumnKind.Column)
            {
                ColumnEditor.SplitColumnReference(part, out columnName, out columnIndex);
                // A reference to a column that source's table lacks adds nothing.
                if (source.Table.Columns.Contains(columnName))
                {
                    cell = source[columnName].ToString();
                    // An index above 0 picks one separated piece of the cell: with Separator ";"
                    // the cell "a;b;c" and index 2 give "b"; index 0 or below keeps the whole
                    // cell.
                    if (columnIndex > 0)
                    {
                        cell = this.GetColumnValue(cell, columnIndex);
                    }
                    value += cell;
                }
            }
            else
            {
                value += Codec.ValueCodec.Decode(part);
            }
        }
        // TryLookup takes value by ref and may replace it; when it returns false, a message names
        // the text source and value carries on as TryLookup left it.
        if (settings.TextEnabled() && !ItemSource.TryLookup(settings.TextSource(), ref value))
        {
            this.Host.Msgbox(string.Format(StringResources.GetString(1760125146), settings.TextSource()));
        }
        // LimitValue is a 1-based start and RepeatValue a length: "ABCDEFG" with limit 3 and
        // repeat 2 becomes "CD", and without repeat "CDEFG". If the range falls outside the text,
        // Substring throws, the catch discards it and value keeps its earlier text.
        if (settings.LimitEnabled())
        {
            try
            {
                if (settings.RepeatEnabled())
                {
                    value = value.Substring(settings.LimitValue() - 1, settings.RepeatValue());
                }
                else
                {
                    value = value.Substring(settings.LimitValue() - 1);
                }
            }
            catch
            {
            }
        }
        // Number replaces every '.' with ',', so "12.5" becomes "12,5", and turns empty text into
        // a resource string; Text and any other kind leave value unchanged.
        switch (settings.DataType())
        {
            case ColumnDataType.Number:
                value = value.Replace('.', ',');
                if (string.IsNullOrEmpty(value))
                {
                    value = StringResources.GetString(1760111876);
                }
                break;
            case ColumnDataType.Text:
                break;
        }
        return value;
    }

    /// <summary>
    /// The dialog receives this instance through SetController and is disposed by the using block
    /// once ShowDialog returns, so only the DialogResult leaves this method.
    /// </summary>
    private DialogResult DialogEditModelShow()
    {
        DialogResult result;
        using (PageEditDialog dialog = new PageEditDialog())
        {
            dialog.SetController(this);
            result = dialog.ShowDialog();
        }
        return result;
    }

    /// <summary>
    /// Builds the ten-column table that LoadRecord, SaveRecord and BuildValue all index by the same
    /// resource names; the int and bool types here must match the casts in those methods, or the
    /// casts throw InvalidCastException.
    /// </summary>
    private void Initialize_Structures()
    {
        DataTable dataTable = new DataTable();
        dataTable.Columns.Add(StringResources.GetString(1760104877), typeof(string));
        dataTable.Columns.Add(StringResources.GetString(1760104881), typeof(string));
        dataTable.Columns.Add(StringResources.GetString(1760128886), typeof(int));
        dataTable.Columns.Add(StringResources.GetString(1760128647), typeof(bool));
        dataTable.Columns.Add(StringResources.GetString(1760128660), typeof(int));
        dataTable.Columns.Add(StringResources.GetString(1760128672), typeof(bool));
        dataTable.Columns.Add(StringResources.GetString(1760128713), typeof(int));
        dataTable.Columns.Add(StringResources.GetString(1760128725), typeof(bool));
        dataTable.Columns.Add(StringResources.GetString(1760128763), typeof(string));
        dataTable.Columns.Add(StringResources.GetString(1760110010), typeof(string));
        this.Records = new BindingSource();
        this.Records.DataSource = dataTable;
    }

    /// <summary>
    /// Splits text on the whole Separator string, keeping empty pieces, and returns piece number
    /// columnNumber counted from 1: "x;;z" with ";" and 3 gives "z", and with 2 gives empty text.
    /// An empty Separator or a number past the last piece gives empty text.
    /// </summary>
    private string GetColumnValue(string text, int columnNumber)
    {
        string columnValue = string.Empty;
        if (string.IsNullOrEmpty(this.Separator))
        {
            return columnValue;
        }
        string[] columns = text.Split(new string[]
        {
            this.Separator
        }, StringSplitOptions.None);
        if (columns.Length >= columnNumber)
        {
            columnValue = columns[columnNumber - 1];
        }
        return columnValue;
    }
}
