/*
 * Drives both forms in-process. One test fills Form2's inputs and clicks Create to check the
 * stored lines. Another checks float formatting under a culture that uses a comma as its
 * separator. A third clicks Form1's Delete and calls SavePlugin to check the list, the written
 * file and the log. Each form test clears ValueDict first, because its static state carries over
 * between tests.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// ValueDict is static, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SystemPluginCreator.Tests
{
    public class FormTests
    {
        [Fact]
        public void CreateInForm2StoresTheSystemWithItsLines()
        {
            ValueDict.ChildSets.Clear();
            Form2 form = new Form2();
            // Show creates the controls and makes the button selectable; PerformClick does nothing
            // on a hidden button.
            form.Show();
            form.NameBox.Text = "Vulcan";
            form.ScriptFileBox.Text = "Vulcan.py";
            form.DescriptionBox.Text = "Home of the \"forge\" at C:\\";
            form.ShipNamesBox.Text = "Alpha\r\nBeta\r\n";
            form.Radiations[0].Value = 2.5m;
            // Index 11 of ParticleKeys is Verterons, so 7m is expected as Verterons = 7.0.
            form.Particles[11].Value = 7m;
            form.CreateButton.PerformClick();

            Assert.Equal(DialogResult.OK, form.DialogResult);
            List<string> lines = ValueDict.ChildSets["Vulcan.py"].Lines;
            Assert.Same(ValueDict.lastCreatedSet, ValueDict.ChildSets["Vulcan.py"]);
            Assert.Contains("Name = \"Vulcan\"", lines);
            // The stored line is expected to escape both the quotes and the backslash of the
            // description.
            Assert.Contains("Description = \"Home of the \\\"forge\\\" at C:\\\\\"", lines);
            Assert.Contains("NativeShipNames = [\"Alpha\", \"Beta\", ]", lines);
            Assert.Contains("ChronitonRadiation = 2.5", lines);
            Assert.Contains("Verterons = 7.0", lines);
            form.Dispose();
        }

        [Fact]
        public void GetFloatFromValueWritesAPythonFloatUnderACommaCulture()
        {
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            // de-DE formats 2.5 with a comma. The previous culture is restored in finally so later
            // tests are unaffected.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal("5.0", Form2.GetFloatFromValue(5m));
                Assert.Equal("0.1", Form2.GetFloatFromValue(0.1m));
                Assert.Equal("2.5", Form2.GetFloatFromValue(2.5m));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = before;
            }
        }

        [Fact]
        public void Form1DeletesAndSavesTheSelectedSystemAndLogsBoth()
        {
            string logPath = RulesTests.NewLogPath();
            // A fresh temp log keeps entries from other runs out of the assertions below.
            Program.Log = new LogCreator(logPath);
            ValueDict.ChildSets.Clear();
            ValueDict.AddChildSet("Sol.py", RulesTests.MakeSet("Sol", "Sol.py"));
            ValueDict.AddChildSet("Vulcan.py", RulesTests.MakeSet("Vulcan", "Vulcan.py"));
            Form1 form = new Form1();
            form.Show();
            form.FillList();
            // With nothing selected, Delete must leave both sets in place.
            form.SystemList.SelectedItem = null;
            form.DeleteButton.PerformClick();
            Assert.Equal(2, ValueDict.ChildSets.Count);

            form.SystemList.SelectedItem = "Sol.py";
            form.DeleteButton.PerformClick();
            Assert.Equal(new object[] { "Vulcan.py" }, form.SystemList.Items.Cast<object>());
            // Reusing the log's unique temp name keeps the plugin file from clashing with another
            // run.
            string plugin = Path.ChangeExtension(logPath, ".py");
            form.SavePlugin(ValueDict.ChildSets["Vulcan.py"], plugin);
            Assert.Equal(ValueDict.ChildSets["Vulcan.py"].Lines, File.ReadAllLines(plugin));

            string[] log = File.ReadAllLines(logPath);
            Assert.Contains("#>>>Deleted system Sol (Sol.py)", log);
            Assert.Contains("#>>>Saved system Vulcan (Vulcan.py) to " + plugin, log);
            form.Dispose();
        }
    }
}
