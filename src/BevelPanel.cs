using System.Drawing;
using System.Windows.Forms;

internal enum BevelStyle
{
	Lowered
}

internal enum BevelEdge
{
	All,
	Bottom
}

/// <summary>
/// A control that draws a bevel on its chosen edges: a shadow line, then a highlight line.
/// </summary>
internal sealed class BevelPanel : Control
{
	public BevelStyle Style { get; set; }

	public BevelEdge Edge { get; set; }

	public Color HighlightColor { get; set; }

	public Color ShadowColor { get; set; }

	protected override void OnPaint(PaintEventArgs e)
	{
		base.OnPaint(e);
		using (Pen shadow = new Pen(ShadowColor))
		using (Pen highlight = new Pen(HighlightColor))
		{
			int right = Width - 1;
			int bottom = Height - 1;
			if (Edge == BevelEdge.All)
			{
				e.Graphics.DrawRectangle(shadow, 0, 0, right - 1, bottom - 1);
				e.Graphics.DrawRectangle(highlight, 1, 1, right - 1, bottom - 1);
			}
			else
			{
				e.Graphics.DrawLine(shadow, 0, bottom - 1, right, bottom - 1);
				e.Graphics.DrawLine(highlight, 0, bottom, right, bottom);
			}
		}
	}
}
