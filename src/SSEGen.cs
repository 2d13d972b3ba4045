/*
 * Stores the settings of a system plugin and renders them as the lines of a Python-style script.
 * SetInfo holds the general values, 18 radiation levels and 14 particle levels. Its Lines property
 * builds the script text from these fields each time it is read. ValueDict is static, process-wide
 * state that maps a system file to its SetInfo and also remembers the set added most recently.
 * Nothing in the shown code requires sets to be registered before Lines is read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace SystemPluginCreator
{
    public static class ValueDict
    {

        /// <summary>
        /// Keyed by the system file string given to AddChildSet. That key is not checked against
        /// the SetInfo's own SystemScript field.
        /// </summary>
        public static Dictionary<string, SetInfo> ChildSets = new Dictionary<string, SetInfo>();
        /// <summary>
        /// Set by every AddChildSet call. Cleared only by DeleteChildSet, so it can still point at
        /// a set that was replaced under the same key.
        /// </summary>
        public static SetInfo lastCreatedSet;
        /// <summary>
        /// Adding under an existing key overwrites the old entry instead of throwing, since the
        /// code uses the indexer rather than Add.
        /// </summary>
        public static void AddChildSet(string systemFile, SetInfo setInfo)
        {
            ChildSets[systemFile] = setInfo;
            lastCreatedSet = setInfo;
        }

        /// <summary>
        /// A key that is not present does nothing, and lastCreatedSet is left alone.
        /// </summary>
        public static void DeleteChildSet(string systemFile)
        {
            if(ChildSets.ContainsKey(systemFile))
            {
                ChildSets.Remove(systemFile);

                // The match uses the set's SystemScript field, not the dictionary key. If a set
                // was added under a different key, lastCreatedSet stays set after its entry is
                // removed.
                if(lastCreatedSet != null && lastCreatedSet.SystemScript == systemFile)
                {
                    lastCreatedSet = null;
                }
            }
        }
    }

    public class SetInfo
    {
        /// <summary>
        /// Written out as ScriptFile, and compared against the removed key in
        /// ValueDict.DeleteChildSet.
        /// </summary>
        public string SystemScript;
        public string Name;
        public string AltName;
        public decimal Economy;
        public decimal Strategic;
        public decimal Defence;
        public string Descript;
        /// <summary>
        /// Must not be null when Lines is read, because the foreach over it would throw. An empty
        /// array renders as "NativeShipNames = []".
        /// </summary>
        public string[] NativeShipNames;
       
        /// <summary>
        /// Radiation levels, Chron through Thoron. Lines passes each one through
        /// Form2.GetFloatFromValue rather than formatting it directly.
        /// </summary>
        public decimal Chron;
        public decimal Cosmic;
        public decimal Delta;
        public decimal EM;
        public decimal Gamma;
        public decimal Hyperonic;
        public decimal Kinoplasmic;
        public decimal Thalaron;
        public decimal Theta;
        public decimal Metaphasic;
        public decimal Omicron;
        public decimal Plasma;
        public decimal Polaric;
        public decimal Subnucleonic;
        public decimal Subspace;
        public decimal Temporal;
        public decimal Thermionic;
        public decimal Thoron;
        /// <summary>
        /// Particle levels, Antiprotons through Neutrinos. They are rendered the same way as the
        /// radiation levels.
        /// </summary>
        public decimal Antiprotons;
        public decimal Antineutrinos;
        public decimal Antigravitons;
        public decimal Darkmatter;
        public decimal Duderons;
        public decimal Metreons;
        public decimal Gravitons;
        public decimal Omega;
        public decimal Polarons;
        public decimal Positrons;
        public decimal Tetryons;
        public decimal Verterons;
        public decimal Mesons;
        public decimal Neutrinos;

        /// <summary>
        /// Builds a new list on every get, so it always reflects the fields' current values.
        /// Callers that change fields afterwards need to read it again.
        /// </summary>
        public List<string> Lines
        {
            get
            {
                List<string> L = new List<string>();
                L.Add("# This is a system Plugin for GalaxyCharts and NewFrontier, made with the System Plugin Creator Tool");
                L.Add("");
                L.Add("");
                L.Add("##########  GENERAL SYSTEM INFORMATION  ##########");
                L.Add("");
                // Texts are written as Python string literals, so a quote or backslash inside Name,
                // AltName, the script file, the description or a ship name is escaped.
                L.Add("Name = " + Quote(this.Name));
                L.Add("AltName = " + Quote(this.AltName));
                L.Add("ScriptFile = " + Quote(this.SystemScript));
                // Economy, Strategic and Defence are written as they are, with a '.' whatever the
                // current culture. The radiation and particle values instead go through
                // Form2.GetFloatFromValue.
                L.Add("Economy = " + Economy.ToString(CultureInfo.InvariantCulture));
                L.Add("StrategicValue = " + Strategic.ToString(CultureInfo.InvariantCulture));
                L.Add("DefaultDefence = " + Defence.ToString(CultureInfo.InvariantCulture));
                L.Add("Description = " + Quote(Descript));
                // No quotes here, so in the generated Python this binds Biographical to the value
                // already assigned to Description.
                L.Add("Biographical = Description");
                // Each name is followed by ", ", so the trailing comma stays. For example, {"A",
                // "B"} gives ["A", "B", ], which Python accepts as a two-item list.
                String nativeShips = "";
                foreach (string shipName in NativeShipNames)
                {
                    nativeShips = nativeShips + Quote(shipName) + ", ";
                }
                L.Add("NativeShipNames = " + "[" + nativeShips + "]");
                L.Add("");
                L.Add("##########  SYSTEM ENVIRONMENTAL INFORMATION  ##########");
                L.Add("#####  RADIATIONS  (0.1 = lowest possible ,  10.0 = maximum possible) #####");
                // Radiation lines follow the field order declared above. Each key name in the
                // output differs from its field name, for example Chron becomes
                // ChronitonRadiation.
                L.Add("ChronitonRadiation = " + Form2.GetFloatFromValue(Chron));
                L.Add("CosmicRadiation = " + Form2.GetFloatFromValue(Cosmic));
                L.Add("DeltaRadiation = " + Form2.GetFloatFromValue(Delta));
                L.Add("EMRadiation = " + Form2.GetFloatFromValue(EM));
                L.Add("GammaRadiation = " + Form2.GetFloatFromValue(Gamma));
                L.Add("HyperonicRadiation = " + Form2.GetFloatFromValue(Hyperonic));
                L.Add("KinoplasmicRadiation = " + Form2.GetFloatFromValue(Kinoplasmic));
                L.Add("ThalaronRadiation = " + Form2.GetFloatFromValue(Thalaron));
                L.Add("ThetaRadiation = " + Form2.GetFloatFromValue(Theta));
                L.Add("MetaphasicRadiation = " + Form2.GetFloatFromValue(Metaphasic));
                L.Add("OmicronRadiation = " + Form2.GetFloatFromValue(Omicron));
                L.Add("PlasmaRadiation = " + Form2.GetFloatFromValue(Plasma));
                L.Add("PolaricRadiation = " + Form2.GetFloatFromValue(Polaric));
                L.Add("SubnucleonicRadiation = " + Form2.GetFloatFromValue(Subnucleonic));
                L.Add("SubspaceRadiation = " + Form2.GetFloatFromValue(Subspace));
                L.Add("TemporalRadiation = " + Form2.GetFloatFromValue(Temporal));
                L.Add("ThermionicRadiation = " + Form2.GetFloatFromValue(Thermionic));
                L.Add("ThoronRadiation = " + Form2.GetFloatFromValue(Thoron));
                L.Add("");
                L.Add("#####  PARTICLES  (0.1 = lowest possible ,  10.0 = maximum possible) #####");
                // The output key casing differs from the field names, for example Antiprotons is
                // written as AntiProtons and Darkmatter as DarkMatter.
                L.Add("AntiProtons = " + Form2.GetFloatFromValue(Antiprotons));
                L.Add("AntiNeutrinos = " + Form2.GetFloatFromValue(Antineutrinos));
                L.Add("AntiGravitons = " + Form2.GetFloatFromValue(Antigravitons));
                L.Add("DarkMatter = " + Form2.GetFloatFromValue(Darkmatter));
                L.Add("Duderons = " + Form2.GetFloatFromValue(Duderons));
                L.Add("Metreons = " + Form2.GetFloatFromValue(Metreons));
                L.Add("Gravitons = " + Form2.GetFloatFromValue(Gravitons));
                L.Add("Omega = " + Form2.GetFloatFromValue(Omega));
                L.Add("Polarons = " + Form2.GetFloatFromValue(Polarons));
                L.Add("Positrons = " + Form2.GetFloatFromValue(Positrons));
                L.Add("Tetryons = " + Form2.GetFloatFromValue(Tetryons));
                L.Add("Verterons = " + Form2.GetFloatFromValue(Verterons));
                L.Add("Mesons = " + Form2.GetFloatFromValue(Mesons));
                L.Add("Neutrinos = " + Form2.GetFloatFromValue(Neutrinos));

                return L;
            }
        }

        private static string Quote(string text)
        {
            // Prefixing "" turns a null text into an empty string, so null gives "" rather than an
            // exception. Backslashes are doubled before quotes are escaped. Otherwise the
            // backslash added for each quote would itself be doubled. For example, the input a"b\c
            // becomes "a\"b\\c".
            return "\"" + ("" + text).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        /// <summary>
        /// Parameter order is name, altName, SysFile, which differs from the field order, and
        /// SysFile is stored as SystemScript. After the three general numbers, description and ship
        /// names, the 18 radiation and 14 particle values must come in exactly this order. Swapping
        /// two adjacent decimals compiles but puts values in the wrong fields.
        /// </summary>
        public SetInfo(string name, string altName, string SysFile, decimal economy, decimal strategic, decimal defence, string descript, string[] nativeShipNames, decimal chron, decimal cosmic, decimal delta, decimal em, decimal gamma, decimal hyperonic, decimal kinoplasmic, decimal thalaron, decimal theta, decimal metaphasic, decimal omicron, decimal plasma, decimal polaric, decimal subnucleonic, decimal subspace, decimal temporal, decimal thermionic, decimal thoron, decimal antiprotons, decimal antineutrinos, decimal antigravitons, decimal darkmatter, decimal duderons, decimal metreons, decimal gravitons, decimal omega, decimal polarons, decimal positrons, decimal tetryons, decimal verterons, decimal mesons, decimal neutrinos)
        {
            Name = name;
            SystemScript = SysFile;
            AltName = altName;
            Economy = economy;
            Strategic = strategic;
            Defence = defence;
            Descript = descript;
            // The array reference is stored as given, not copied. Later changes to the caller's
            // array show up in Lines.
            NativeShipNames = nativeShipNames;

            Chron = chron;
            Cosmic = cosmic;
            Delta = delta;
            EM = em;
            Gamma = gamma;
            Hyperonic = hyperonic;
            Kinoplasmic = kinoplasmic;
            Thalaron = thalaron;
            Theta = theta;
            Metaphasic = metaphasic;
            Omicron = omicron;
            Plasma = plasma;
            Polaric = polaric;
            Subnucleonic = subnucleonic;
            Subspace = subspace;
            Temporal = temporal;
            Thermionic = thermionic;
            Thoron = thoron;
            Antiprotons = antiprotons;
            Antineutrinos = antineutrinos;
            Antigravitons = antigravitons;
            Darkmatter = darkmatter;
            Duderons = duderons;
            Metreons = metreons;
            Gravitons = gravitons;
            Omega = omega;
            Polarons = polarons;
            Positrons = positrons;
            Tetryons = tetryons;
            Verterons = verterons;
            Mesons = mesons;
            Neutrinos = neutrinos;


        }
    }
}
