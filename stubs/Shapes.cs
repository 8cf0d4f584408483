// Part of stubs/: a replacement of Microsoft Small Basic's library, written on Windows Forms from the
// calls of the two programs of this project.
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
	/// <summary>Texts shown over the painted background of the graphics window.</summary>
	public static class Shapes
	{
		/// <summary>Adds the text in the current brush colour and font at (0, 0) and returns its name.</summary>
		public static Primitive AddText(Primitive text)
		{
			Label label = new Label { Text = text.ToString(), AutoSize = true, BackColor = Color.Transparent, ForeColor = GraphicsWindow.Brush };
			return Controls.Add(label, "Text", 0, 0);
		}
		
		/// <summary>Puts the top left corner of the shape at (x, y).</summary>
		public static void Move(Primitive shape, Primitive x, Primitive y)
		{
			Controls.Find(shape).Location = new Point((int)x.Number, (int)y.Number);
		}
	}
}
