/*
 * Writes one entry through EventLogWriter and reads the newest entry of its log to compare text
 * and source. The log lives in a fresh temp folder, so no earlier entry is in the way.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Common;
using Xunit;

namespace SwitcherPro.Tests.Common
{
    public class EventLogWriterTests
    {
        [Fact]
        public void WritesAnEntryThatCanBeReadBack()
        {
            // Mono keeps the event log in the folder that MONO_EVENTLOG_TYPE names.
            string folder = Path.Combine(Path.GetTempPath(), "eventlog-" + Path.GetRandomFileName());
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + folder);
            // A GUID makes the text unique to this run.
            string text = "design failed " + Guid.NewGuid();

            EventLogWriter.WriteToELog(text);

            using (EventLog log = new EventLog("SwitcherProDT"))
            {
                EventLogEntry entry = log.Entries.Cast<EventLogEntry>().Last();
                Assert.Equal(text, entry.Message);
                Assert.Equal("SwProDT", entry.Source);
            }
        }
    }
}
