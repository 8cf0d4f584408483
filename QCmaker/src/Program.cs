internal static class Program
{
	
	/// <summary>
	/// Window controls need this thread to be a single-threaded apartment.
	/// </summary>
	[System.STAThread]
	private static void Main()
	{
		_SmallBasicProgram._Main();
	}
}
