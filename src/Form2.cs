/*
 * Collects one star system's values. On Create, it builds a SetInfo from them, stores it in
 * ValueDict under the ScriptFile text, and closes with OK so the caller can refresh. Text fields
 * and three whole-number boxes sit in the left column. The radiation and particle levels each get
 * their own column, built from the key arrays, so the order of each array fixes both the labels
 * and the indexes read in CreateButton_Click. GetFloatFromValue formats a decimal as a Python
 * float literal.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace SystemPluginCreator
{
    /// <summary>
    /// The dialog in which a user enters one star system. Create stores it in ValueDict.
    /// </summary>
    public class Form2 : Form
    {
        /// <summary>
        /// The keys that SetInfo.Lines writes, in the order of SetInfo's constructor parameters.
        /// </summary>
        public static string[] RadiationKeys = { "ChronitonRadiation", "CosmicRadiation", "DeltaRadiation", "EMRadiation", "GammaRadiation", "HyperonicRadiation", "KinoplasmicRadiation", "ThalaronRadiation", "ThetaRadiation", "MetaphasicRadiation", "OmicronRadiation", "PlasmaRadiation", "PolaricRadiation", "SubnucleonicRadiation", "SubspaceRadiation", "TemporalRadiation", "ThermionicRadiation", "ThoronRadiation" };
        /// <summary>
        /// CreateButton_Click reads the eighteen radiation keys and these fourteen by fixed index.
        /// Adding or moving a key therefore means changing that call too.
        /// </summary>
        public static string[] ParticleKeys = { "AntiProtons", "AntiNeutrinos", "AntiGravitons", "DarkMatter", "Duderons", "Metreons", "Gravitons", "Omega", "Polarons", "Positrons", "Tetryons", "Verterons", "Mesons", "Neutrinos" };

        public TextBox NameBox;
        public TextBox AltNameBox;
        public TextBox ScriptFileBox;
        public NumericUpDown EconomyBox;
        public NumericUpDown StrategicBox;
        public NumericUpDown DefenceBox;
        public TextBox DescriptionBox;
        public TextBox ShipNamesBox;
        public NumericUpDown[] Radiations;
        public NumericUpDown[] Particles;
        public Button CreateButton;

        /// <summary>
        /// The plugin file is Python source, so the value is written as a float literal with a '.'
        /// whatever the current culture.
        /// </summary>
        public static string GetFloatFromValue(decimal value)
        {
            // The invariant culture always uses '.' as the separator, and a decimal never prints
            // an exponent, so the only case to handle is a missing point.
            string text = value.ToString(CultureInfo.InvariantCulture);
            // Whole values print with no point, so 5m gives 5, which becomes 5.0. A value such as
            // 2.5m stays 2.5.
            if (text.IndexOf('.') < 0)
            {
                text = text + ".0";
            }
            return text;
        }

        public Form2()
        {
            Text = "New system";
            ClientSize = new Size(760, 520);
            FormBorderStyle = FormBorderStyle.FixedDialog;

            NameBox = new TextBox();
            AddInput("Name", NameBox, 10, 10, 110);
            AltNameBox = new TextBox();
            AddInput("AltName", AltNameBox, 10, 40, 110);
            ScriptFileBox = new TextBox();
            AddInput("ScriptFile", ScriptFileBox, 10, 70, 110);
            // These three boxes keep NumericUpDown's default range, 0 to 100 in whole steps.
            EconomyBox = new NumericUpDown();
            AddInput("Economy", EconomyBox, 10, 100, 110);
            StrategicBox = new NumericUpDown();
            AddInput("StrategicValue", StrategicBox, 10, 130, 110);
            DefenceBox = new NumericUpDown();
            AddInput("DefaultDefence", DefenceBox, 10, 160, 110);
            DescriptionBox = new TextBox();
            AddInput("Description", DescriptionBox, 10, 190, 110);
            ShipNamesBox = new TextBox();
            // AcceptsReturn lets Enter add a line here instead of pressing the dialog's
            // AcceptButton. Each non-blank line becomes one ship name.
            ShipNamesBox.Multiline = true;
            ShipNamesBox.AcceptsReturn = true;
            ShipNamesBox.ScrollBars = ScrollBars.Vertical;
            ShipNamesBox.Height = 120;
            AddInput("NativeShipNames", ShipNamesBox, 10, 220, 110);

            Radiations = AddLevels(RadiationKeys, 280);
            Particles = AddLevels(ParticleKeys, 520);

            CreateButton = new Button();
            CreateButton.Text = "Create";
            CreateButton.SetBounds(10, 360, 100, 28);
            CreateButton.Click += new EventHandler(CreateButton_Click);
            Controls.Add(CreateButton);
            // Pressing Enter in any other input runs Create.
            AcceptButton = CreateButton;

            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.SetBounds(120, 360, 100, 28);
            // This DialogResult closes the dialog as Cancel, with nothing stored in ValueDict.
            cancel.DialogResult = DialogResult.Cancel;
            Controls.Add(cancel);
            CancelButton = cancel;
        }

        private void AddInput(string key, Control input, int x, int y, int width)
        {
            Label label = new Label();
            label.Text = key;
            label.SetBounds(x, y + 3, 150, 20);
            Controls.Add(label);
            // Each input sits 150 pixels right of its label's x and keeps its own height, which is
            // how the ship-name box keeps its 120 pixels.
            input.SetBounds(x + 150, y, width, input.Height);
            Controls.Add(input);
        }

        /// <summary>
        /// One column of inputs from 0.1 to 10.0, one a key, in the order of the keys.
        /// </summary>
        private NumericUpDown[] AddLevels(string[] keys, int x)
        {
            NumericUpDown[] levels = new NumericUpDown[keys.Length];
            for (int i = 0; i < keys.Length; i++)
            {
                levels[i] = new NumericUpDown();
                // Minimum is set after Maximum. Raising Minimum to 0.1 lifts the default value of
                // 0, so every level starts at 0.1.
                levels[i].Maximum = 10.0m;
                levels[i].Minimum = 0.1m;
                levels[i].Increment = 0.1m;
                levels[i].DecimalPlaces = 1;
                // Rows are 27 pixels apart. The eighteenth radiation row sits at 10 + 17 * 27 =
                // 469, inside the 520-pixel client height.
                AddInput(keys[i], levels[i], x, 10 + i * 27, 70);
            }
            return levels;
        }

        private void CreateButton_Click(object sender, EventArgs e)
        {
            // Splitting on both return and newline and dropping empty parts gives one name per
            // non-blank line. For example, Alpha\r\nBeta\r\n yields Alpha and Beta.
            string[] shipNames = ShipNamesBox.Text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            NumericUpDown[] r = Radiations;
            NumericUpDown[] p = Particles;
            SetInfo set = new SetInfo(NameBox.Text, AltNameBox.Text, ScriptFileBox.Text, EconomyBox.Value, StrategicBox.Value, DefenceBox.Value, DescriptionBox.Text, shipNames,
                r[0].Value, r[1].Value, r[2].Value, r[3].Value, r[4].Value, r[5].Value, r[6].Value, r[7].Value, r[8].Value, r[9].Value, r[10].Value, r[11].Value, r[12].Value, r[13].Value, r[14].Value, r[15].Value, r[16].Value, r[17].Value,
                p[0].Value, p[1].Value, p[2].Value, p[3].Value, p[4].Value, p[5].Value, p[6].Value, p[7].Value, p[8].Value, p[9].Value, p[10].Value, p[11].Value, p[12].Value, p[13].Value);
            // A set already stored under the same ScriptFile text is replaced, not duplicated.
            ValueDict.AddChildSet(ScriptFileBox.Text, set);
            // Setting DialogResult on a modal form closes it and makes ShowDialog in Form1 return
            // OK.
            DialogResult = DialogResult.OK;
        }
    }
}
