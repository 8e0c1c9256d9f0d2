namespace Melbelix
{
    /// <summary>
    /// Shared state of the Melbelix host: the active AutoCAD document accessor and the Google Earth
    /// import dialog (set by the host when it opens the dialog).
    /// </summary>
    static class Program
    {
        public static AnDocument AnDocument = new AnDocument();

        public static AnGoogleEarthImpDlg GoogleEarthImpDlg;
    }
}
