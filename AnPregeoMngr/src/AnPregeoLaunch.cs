namespace AnPregeoMngr
{
    using System.Diagnostics;
    using System.IO;

    /// <summary>
    /// Runs the PREGEO program (csPregeoPath) on a book of the archive: block name, protocol and
    /// natura as its arguments, waiting for it to end.
    /// </summary>
    public static class AnPregeoLaunch
    {
        public static bool ProcessExec(string csBlockName, string csProtocollo, string csNatura, string csPregeoPath)
        {
            if (string.IsNullOrEmpty(csPregeoPath) || !File.Exists(csPregeoPath))
            {
                return false;
            }
            ProcessStartInfo cInfo = new ProcessStartInfo(csPregeoPath, "\"" + csBlockName + "\" \"" + csProtocollo + "\" \"" + csNatura + "\"");
            cInfo.UseShellExecute = false;
            cInfo.WorkingDirectory = Path.GetDirectoryName(Path.GetFullPath(csPregeoPath));
            using (Process cProcess = Process.Start(cInfo))
            {
                cProcess.WaitForExit();
                return cProcess.ExitCode == 0;
            }
        }
    }
}
