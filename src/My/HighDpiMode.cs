namespace System.Windows.Forms
{
    public enum HighDpiMode
    {
        SystemAware
    }

    internal static class HighDpiModeExtensions
    {
        extension(Application)
        {
            // net48 takes its DPI mode from its configuration, not from code.
            public static bool SetHighDpiMode(HighDpiMode highDpiMode) => false;
        }
    }
}
