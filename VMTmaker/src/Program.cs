internal static class Program {
    /// <summary>
    /// Windows Forms windows and message boxes need a single-threaded apartment.
    /// </summary>
    [System.STAThread]
    static void Main () {
      _SmallBasicProgram._Main ();
    }
}
