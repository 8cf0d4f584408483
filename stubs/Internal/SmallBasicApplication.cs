// Part of stubs/: a replacement of Microsoft Small Basic's library, written on Windows Forms from the
// calls of the two programs of this project.
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library.Internal
{
	public static class SmallBasicApplication
	{
		public static void BeginProgram()
		{
			Application.EnableVisualStyles();
		}
		
		/// <summary>
		/// Shows the graphics window that the program built and handles its clicks until the user
		/// closes it. With no window, it returns at once.
		/// </summary>
		public static void EndProgram()
		{
			if (GraphicsWindow.Current != null) {
				Application.Run(GraphicsWindow.Current);
				GraphicsWindow.Current = null;
			}
		}
	}
}
