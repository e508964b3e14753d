namespace file_touroku
{
    /// <summary>
    /// The application defaults that newer Windows Forms templates generate, written out for
    /// .NET Framework 4.8.
    /// </summary>
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
