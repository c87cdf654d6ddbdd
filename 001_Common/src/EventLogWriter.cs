/*
 * Writes messages to the Windows event log under a custom source. The static constructor registers
 * that source and its log on first use of the class, before any WriteToELog call runs, and both
 * methods print exceptions to the console instead of throwing.
 */
using System;
using System.Diagnostics;

namespace Common
{
    public static class EventLogWriter
    {
        private const string AppName = "SwProDT. ";
        private const string LogSource = "SwProDT";
        private const string LogName = "SwitcherProDT";

        static EventLogWriter()
        {
            CreateEventLogSource();
        }

        /// <summary>
        /// Записывает ошибки в log-файл "Журнал приложений"
        /// </summary>
        public static void WriteToELog(string msg)
        {
            try
            {
                // Messages longer than 210 characters are cut to their first 160, so a
                // 300-character message keeps 160 while one of 200 is written whole.
                if (msg.Length > 210)
                    msg = msg.Remove(160);

                EventLog evlog = new EventLog();
                evlog.Source = LogSource;
                evlog.WriteEntry(msg);
                evlog.Close();
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
        }

        private static void CreateEventLogSource()
        {
            try
            {
                if (!EventLog.SourceExists(LogSource))
                {
                    EventLog.CreateEventSource(LogSource, LogName);
                    var mylog = new EventLog(LogName);
                    // Lets the newly created log overwrite old entries when full rather than stop
                    // recording.
                    mylog.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, 7);
                }
                else
                {
                    // An existing source may be registered to another log; this is only reported,
                    // and entries still go to that log.
                    string name = EventLog.LogNameFromSourceName(LogSource, ".");
                    if (name != null && name != LogName)
                        Console.WriteLine("Source SwProDT bound to " + name);
                }
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
        }
    }
}
