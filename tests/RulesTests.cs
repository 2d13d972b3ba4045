/*
 * Tests ValueDict's keyed storage and LogCreator's file output without any form. MakeSet builds a
 * minimal SetInfo, and NewLogPath gives each test its own file so logs never mix.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace SystemPluginCreator.Tests
{
    public class RulesTests
    {
        public static SetInfo MakeSet(string name, string systemFile)
        {
            // Sets economy 1, strategic value 2, defence 3 and no ship names, then 32 level values
            // of 1 for the 18 radiations and 14 particles.
            return new SetInfo(name, "", systemFile, 1, 2, 3, "", new string[0], 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1);
        }

        public static string NewLogPath()
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");
        }

        [Fact]
        public void ValueDictReplacesBySystemFileAndClearsLastCreatedSetOnlyForItsFile()
        {
            ValueDict.ChildSets.Clear();
            SetInfo second = MakeSet("Terra", "Sol.py");
            ValueDict.AddChildSet("Sol.py", MakeSet("Sol", "Sol.py"));
            ValueDict.AddChildSet("Vulcan.py", MakeSet("Vulcan", "Vulcan.py"));
            // Adding under an existing key replaces that set: the count stays 2 and the key now
            // holds second.
            ValueDict.AddChildSet("Sol.py", second);
            Assert.Equal(2, ValueDict.ChildSets.Count);
            Assert.Same(second, ValueDict.ChildSets["Sol.py"]);

            // Deleting a key that is not stored changes nothing.
            ValueDict.DeleteChildSet("Kronos.py");
            Assert.Equal(2, ValueDict.ChildSets.Count);
            ValueDict.DeleteChildSet("Vulcan.py");
            // second was the last set added, and deleting another file leaves it as
            // lastCreatedSet; deleting its own file then clears it.
            Assert.Same(second, ValueDict.lastCreatedSet);
            ValueDict.DeleteChildSet("Sol.py");
            Assert.Null(ValueDict.lastCreatedSet);
            Assert.Empty(ValueDict.ChildSets);
        }

        [Fact]
        public void LogCreatorOverwritesWithAHeaderAndBannerOnTheFirstEntryThenAppends()
        {
            string path = NewLogPath();
            // This existing content must be gone after the first entry, which overwrites the file.
            File.WriteAllText(path, "an earlier log");
            LogCreator log = new LogCreator(path);
            log.LogString("first");
            log.LogError("second");

            string[] lines = File.ReadAllLines(path);
            Assert.StartsWith("#This is the dump of the LogCreator", lines[0]);
            Assert.Equal("#######>>>" + log.CurrentTime, lines[5]);
            Assert.Equal("#>>>first", lines[6]);
            Assert.Contains("-----> second", lines);
            Assert.DoesNotContain("an earlier log", lines);
        }

        [Fact]
        public void LogCreatorAsDummyWritesNothingAndUndummyTurnsEveryKindBackOn()
        {
            string path = NewLogPath();
            LogCreator log = new LogCreator(path);
            log.IsLoggingMessages = false;
            // As a dummy, no kind of entry is written, so the file is never created.
            log.IsDummy = true;
            log.LogString("message");
            log.LogImportant("important");
            log.LogError("error");
            log.LogException(new Exception("exception"));
            Assert.False(File.Exists(path));

            // Messages were switched off earlier, yet LogString writes again once IsDummy is
            // false.
            log.IsDummy = false;
            log.LogString("message again");
            Assert.Contains("#>>>message again", File.ReadAllLines(path));
        }

        [Fact]
        public void LogExceptionWritesItsExtraTextOnlyWhenGiven()
        {
            string path = NewLogPath();
            LogCreator log = new LogCreator(path);
            try
            {
                throw new InvalidOperationException("disk full");
            }
            catch (InvalidOperationException exception)
            {
                log.LogException(exception, "/plugins/Sol.py");
                log.LogException(exception);
            }

            string[] lines = File.ReadAllLines(path);
            // Only the call given extra text writes a -----> line, while both calls write the
            // message line.
            Assert.Equal(new string[] { "-----> /plugins/Sol.py" }, lines.Where(line => line.StartsWith("----->")).ToArray());
            Assert.Equal(2, lines.Count(line => line == "Message: disk full"));
        }
    }
}
