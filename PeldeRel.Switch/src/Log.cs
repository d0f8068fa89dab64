/*
 * The switch log: each line goes to the console and, with its time, to PeldeRel.Switch.log in the
 * temp folder, which DmsSwitch and the switch programs it starts share. Clear starts a new log.
 */
using System;
using System.IO;

namespace PeldeRel.Switch
{
    public static class Log
    {
        public static string FilePath
        {
            get { return Path.Combine(Path.GetTempPath(), "PeldeRel.Switch.log"); }
        }

        public static void Clear()
        {
            File.WriteAllText(FilePath, string.Empty);
        }

        public static void WriteLine(string text)
        {
            Console.WriteLine(text);
            File.AppendAllText(FilePath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text + Environment.NewLine);
        }

        public static void WriteLine(string format, params object[] args)
        {
            WriteLine(string.Format(format, args));
        }
    }
}
