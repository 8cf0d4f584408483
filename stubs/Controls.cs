// Part of stubs/: a replacement of Microsoft Small Basic's library, written on Windows Forms from the
// calls of the two programs of this project.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
	public delegate void SmallBasicCallback();
	
	/// <summary>
	/// Text boxes and buttons in the graphics window. Each is known by the unique name that adds it;
	/// each takes the font in effect when it is added.
	/// </summary>
	public static class Controls
	{
		private static int count;
		
		private static Primitive lastClickedButton = "";
		
		/// <summary>Raised when a button is clicked, after LastClickedButton names that button.</summary>
		public static event SmallBasicCallback ButtonClicked
		{
			add {
				GraphicsWindow.Window.ButtonClicked += value;
			}
			remove {
				GraphicsWindow.Window.ButtonClicked -= value;
			}
		}
		
		public static Primitive LastClickedButton
		{
			get {
				return lastClickedButton;
			}
		}
		
		public static Primitive AddTextBox(Primitive left, Primitive top)
		{
			return Add(new TextBox { Width = 160 }, "TextBox", left, top);
		}
		
		public static Primitive AddMultiLineTextBox(Primitive left, Primitive top)
		{
			return Add(new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Size = new Size(200, 80) }, "TextBox", left, top);
		}
		
		public static Primitive AddButton(Primitive caption, Primitive left, Primitive top)
		{
			Button button = new Button { Text = caption.ToString(), AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
			Primitive name = Add(button, "Button", left, top);
			button.Click += delegate {
				lastClickedButton = name;
				SmallBasicCallback clicked = GraphicsWindow.Window.ButtonClicked;
				if (clicked != null) {
					clicked();
				}
			};
			return name;
		}
		
		public static void SetSize(Primitive control, Primitive width, Primitive height)
		{
			Control found = Find(control);
			found.AutoSize = false;
			found.Size = new Size((int)width.Number, (int)height.Number);
		}
		
		/// <summary>Returns the text with each line break as the single line feed that the programs build.</summary>
		public static Primitive GetTextBoxText(Primitive textBox)
		{
			return Find(textBox).Text.Replace("\r\n", "\n");
		}
		
		public static void SetTextBoxText(Primitive textBox, Primitive text)
		{
			Find(textBox).Text = text.ToString().Replace("\r\n", "\n").Replace("\n", "\r\n");
		}
		
		public static Primitive GetButtonCaption(Primitive button)
		{
			return Find(button).Text;
		}
		
		public static void SetButtonCaption(Primitive button, Primitive caption)
		{
			Find(button).Text = caption.ToString();
		}
		
		/// <summary>Removes the named control or text shape; an empty or unknown name is left alone.</summary>
		public static void Remove(Primitive control)
		{
			Control found = Find(control);
			if (found != null) {
				GraphicsWindow.Window.Controls.Remove(found);
				found.Dispose();
			}
		}
		
		/// <summary>Names the control, gives it the current font, puts it in the window over what is there and returns its name.</summary>
		internal static Primitive Add(Control control, string kind, Primitive left, Primitive top)
		{
			count = count + 1;
			control.Name = kind + count;
			control.Font = GraphicsWindow.Font;
			control.Location = new Point((int)left.Number, (int)top.Number);
			GraphicsWindow.Window.Controls.Add(control);
			control.BringToFront();
			return control.Name;
		}
		
		/// <summary>Returns the control or text shape of that name, or null when there is none.</summary>
		internal static Control Find(Primitive name)
		{
			return GraphicsWindow.Window.Controls[name.ToString()];
		}
	}
}
