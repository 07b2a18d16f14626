/*
 * Appends timestamped lines at INFO, ERROR or WARN level to obralix.log beside the executable.
 * LogUsefulException and Error both write the exception's full ToString, at WARN and ERROR level.
 * The lock keeps lines from different threads of this process from interleaving.
 */
using System;
using System.IO;

namespace Obralix.Tool
{
    public static class Logging
    {
        private static readonly string LogFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "obralix.log");
        private static readonly object writeLock = new object();

        public static void Info(string message)
        {
            Write("INFO", message);
        }

        public static void Error(Exception e)
        {
            Write("ERROR", e.ToString());
        }

        public static void LogUsefulException(Exception e)
        {
            Write("WARN", e.ToString());
        }

        private static void Write(string level, string message)
        {
            lock (writeLock)
            {
                File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " [" + level + "] " + message + Environment.NewLine);
            }
        }
    }
}
