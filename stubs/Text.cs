// Part of stubs/: a replacement of Microsoft Small Basic's library, written on Windows Forms from the
// calls of the two programs of this project.
namespace Microsoft.SmallBasic.Library
{
	public static class Text
	{
		/// <summary>Returns the one character of the given code.</summary>
		public static Primitive GetCharacter(Primitive code)
		{
			return ((char)(int)code.Number).ToString();
		}
	}
	
	public static class TextWindow
	{
		/// <summary>Returns at once: these programs never open a text window.</summary>
		public static void PauseIfVisible()
		{
		}
	}
}
