/*
 * Each exception is written with a sortable timestamp to standard error, then appended to the log
 * file after its folder is created.
 */
namespace VelriRen
{
    using System;
    using System.IO;

    /// <summary>The .NET side's log: standard error and BRIDENIAShell/VelriRen.log in the user's
    /// application data.</summary>
    public static class LogManager
    {
        public static void LogException(Exception e)
        {
            string line = DateTime.Now.ToString("s") + " " + e;
            Console.Error.WriteLine(line);
            // An I/O failure on the file is swallowed, and the line has already reached standard
            // error by then.
            try
            {
                string folder = VelriRen.Private.BRIDENIAShell_LocalIni.AppDataFolder;
                Directory.CreateDirectory(folder);
                File.AppendAllText(Path.Combine(folder, "VelriRen.log"), line + Environment.NewLine);
            }
            catch (IOException)
            {
            }
        }
    }
}
