namespace valtatec
{
	/// <summary>The data type of a posted column; the value is the index in the data type list.</summary>
	internal enum CPostColumnDataType
	{
		Text,
		Number
	}
}

/// <summary>A part of a posted column: a data column reference or a literal link.</summary>
internal enum ColumnKind
{
	Column = 0,
	Link
}
