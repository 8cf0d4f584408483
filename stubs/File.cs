// Part of stubs/: a replacement of Microsoft Small Basic's library, written on Windows Forms from the
// calls of the two programs of this project.
using System;
using System.IO;

namespace Microsoft.SmallBasic.Library
{
	public static class File
	{
		/// <summary>
		/// Writes the file anew with exactly the given text. A backslash in the path separates
		/// folders, as on Windows. Returns "SUCCESS", or "FAILED" when the file cannot be written.
		/// </summary>
		public static Primitive WriteContents(Primitive filePath, Primitive contents)
		{
			try {
				System.IO.File.WriteAllText(filePath.ToString().Replace('\\', Path.DirectorySeparatorChar), contents.ToString());
				return "SUCCESS";
			} catch (Exception) {
				return "FAILED";
			}
		}
	}
}
