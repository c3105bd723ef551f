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
	public BevelStyle Display { get; set; }

	public BevelEdge Border { get; set; }

	public Color DisplayBorderColor { get; set; }

	public Color PanelLblSet { get; set; }

	protected override void OnPaint(PaintEventArgs e)
	{
		base.OnPaint(e);
		using (Pen shadow = new Pen(PanelLblSet))
		using (Pen highlight = new Pen(DisplayBorderColor))
		{
			int right = Width - 1;
			int bottom = Height - 1;
			if (Border == BevelEdge.All)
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
