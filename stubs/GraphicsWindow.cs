// Part of stubs/: a replacement of Microsoft Small Basic's library, written on Windows Forms from the
// calls of the two programs of this project.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
	/// <summary>
	/// The program's one window. It is made by the first call that needs it and shown by
	/// SmallBasicApplication.EndProgram.
	/// </summary>
	public static class GraphicsWindow
	{
		/// <summary>The window of the running program, or null before it is made and after it is closed.</summary>
		internal static Window Current;
		
		internal static Color Brush = Color.Black;
		
		private static float fontSize = 12;
		
		private static bool fontBold;
		
		internal static Window Window
		{
			get {
				if (Current == null) {
					Current = new Window();
				}
				return Current;
			}
		}
		
		public static Primitive Title
		{
			set {
				Window.Text = value.ToString();
			}
		}
		
		/// <summary>The width of the inside of the window.</summary>
		public static Primitive Width
		{
			set {
				Window.ClientSize = new Size((int)value.Number, Window.ClientSize.Height);
			}
		}
		
		/// <summary>The height of the inside of the window.</summary>
		public static Primitive Height
		{
			set {
				Window.ClientSize = new Size(Window.ClientSize.Width, (int)value.Number);
			}
		}
		
		public static Primitive CanResize
		{
			set {
				Window.FormBorderStyle = Primitive.ConvertToBoolean(value) ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle;
				Window.MaximizeBox = Primitive.ConvertToBoolean(value);
			}
		}
		
		public static Primitive BackgroundColor
		{
			set {
				Window.BackColor = ColorTranslator.FromHtml(value.ToString());
			}
		}
		
		/// <summary>The colour of the shapes, texts and drawings added after it is set.</summary>
		public static Primitive BrushColor
		{
			set {
				Brush = ColorTranslator.FromHtml(value.ToString());
			}
		}
		
		/// <summary>The font size, in pixels, of the shapes, controls and drawings added after it is set.</summary>
		public static Primitive FontSize
		{
			set {
				fontSize = (float)value.Number;
			}
		}
		
		public static Primitive FontBold
		{
			set {
				fontBold = Primitive.ConvertToBoolean(value);
			}
		}
		
		internal static Font Font
		{
			get {
				return new Font(FontFamily.GenericSansSerif, fontSize, fontBold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Pixel);
			}
		}
		
		public static void FillRectangle(Primitive x, Primitive y, Primitive width, Primitive height)
		{
			Color color = Brush;
			Draw(delegate(Graphics graphics) {
				using (SolidBrush brush = new SolidBrush(color)) {
					graphics.FillRectangle(brush, (float)x.Number, (float)y.Number, (float)width.Number, (float)height.Number);
				}
			});
		}
		
		public static void DrawText(Primitive x, Primitive y, Primitive text)
		{
			Color color = Brush;
			Font font = Font;
			Draw(delegate(Graphics graphics) {
				using (SolidBrush brush = new SolidBrush(color)) {
					graphics.DrawString(text.ToString(), font, brush, (float)x.Number, (float)y.Number);
				}
			});
		}
		
		public static void ShowMessage(Primitive text, Primitive title)
		{
			MessageBox.Show(Window, text.ToString(), title.ToString());
		}
		
		private static void Draw(Action<Graphics> drawing)
		{
			Window.Drawings.Add(drawing);
			Window.Invalidate();
		}
	}
	
	/// <summary>
	/// The graphics window: it paints the drawings on its background, under its controls, and
	/// holds the click handlers of its buttons.
	/// </summary>
	internal sealed class Window : Form
	{
		internal readonly List<Action<Graphics>> Drawings = new List<Action<Graphics>>();
		
		internal SmallBasicCallback ButtonClicked;
		
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			foreach (Action<Graphics> drawing in Drawings) {
				drawing(e.Graphics);
			}
		}
	}
}
