/*
 * Exercises the static GenAU_XML_Data class: sites and weather, modules and module parameters,
 * inverters and grids, editing a user module, and database versions. xUnit makes a new instance
 * for each fact. The constructor sets XDG_DATA_HOME to a fresh folder, calls Init on the output
 * folder and calls WetterDBAktualisieren(true). Dispose then restores the variable and deletes the
 * folder. GenAU_XML_Data and the environment variable are process-wide, so the class joins the
 * GenAU_XML_Data collection, and xUnit does not run its facts in parallel with that collection's
 * other members. Some facts call Init again on the temporary folder, and the next constructor
 * points the library back at the output folder.
 */
using System;
using System.IO;
using GenAU_DataLibXPath;
using GenAuPlusCalcLib;
using Xunit;

namespace GenAU_Plus.Tests
{
    /// <summary>
    /// The data layer as GenAuCalcMan drives it, on the shipped data in the output folder's data/
    /// through the built ReadDataFile stand-in. The user folder points at a fresh temporary folder.
    /// </summary>
    [Collection("GenAU_XML_Data")]
    public class DataTests : IDisposable
    {
        /// <summary>
        /// Material names passed to GetStructModByBezeichnung; LV-CT85 is expected to come back
        /// marked as thin film against this list.
        /// </summary>
        private static readonly string[] Duenn = { "amorph", "a-Si", "CdTe", "CIS" };
        /// <summary>
        /// A new GUID per instance, and one instance per fact, keep each fact's user files apart.
        /// </summary>
        private readonly string temp = Path.Combine(Path.GetTempPath(), "genau-data-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured before the constructor overwrites it, so Dispose can restore it; restoring a
        /// null removes the variable again.
        /// </summary>
        private readonly string xdgDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

        public DataTests()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", temp);
            GenAU_XML_Data.Init(AppDomain.CurrentDomain.BaseDirectory);
            // With true, the site names come back in German (Lissabon), as the GetWetterDBInfo
            // check shows.
            GenAU_XML_Data.WetterDBAktualisieren(true);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdgDataHome);
            // Only some facts create the folder.
            if (Directory.Exists(temp))
                Directory.Delete(temp, true);
        }

        [Fact]
        public void Sites_RegionCountryCity_InGermanAndEnglish_OnlyCitiesWithWeather()
        {
            // The bool picks German (true) or English (false) names, and a region passed in to
            // query countries must be in that same language.
            Assert.Equal(new object[] { "Mitteleuropa", "Südeuropa" }, GenAU_XML_Data.GetRegion(true).ToArray());
            Assert.Equal(new object[] { "Central Europe", "Southern Europe" }, GenAU_XML_Data.GetRegion(false).ToArray());
            Assert.Equal(new object[] { "Deutschland" }, GenAU_XML_Data.GetLandByRegion("Mitteleuropa", true).ToArray());
            Assert.Equal(new object[] { "Germany" }, GenAU_XML_Data.GetLandByRegion("Central Europe", false).ToArray());
            // München has no weather file and is left out.
            Assert.Equal(new object[] { "Kassel" }, GenAU_XML_Data.GetStandortByLand("Deutschland", true).ToArray());
            Assert.Equal(new object[] { "Kassel", "Lissabon" }, GenAU_XML_Data.GetWetterDBInfo());
            // Switches the loaded site names to English; the next constructor reloads them with
            // true.
            GenAU_XML_Data.WetterDBAktualisieren(false);
            Assert.Equal(new object[] { "Lisbon" }, GenAU_XML_Data.GetStandortByLand("Portugal", false).ToArray());
        }

        [Fact]
        public void Weather_OfASite_ReadsAYearOfHourlyRows()
        {
            StructWetter w = new StructWetter();
            // Looks the site up by its English name and fills ID_XML and the site fields; the
            // hourly rows need a separate ReadWetterdaten call with that ID.
            GenAU_XML_Data.GetStructWetterByOrt("Lisbon", false, false, ref w);
            Assert.Equal(201, w.ID_XML);
            Assert.Equal(38.72, w.Breitengrad, 6);

            GenAU_XML_Data.ReadWetterdaten(w.ID_XML, ref w);
            Assert.Equal(8760, w.Global.Length);
            Assert.Equal(12, w.Monat[8759]);
            Assert.Equal(31, w.Tag[8759]);
            double kwh = 0;
            // Global holds 1000 × W/m² per hour, so dividing by 10^6 gives kWh/m², and the year
            // must total 1650–1850.
            foreach (double g in w.Global) kwh += g / 1000 / 1000;
            Assert.InRange(kwh, 1650, 1850);
        }

        [Fact]
        public void Modules_ByManufacturerAndCategory_ThinFilmRecognised()
        {
            // The second argument is appended to manufacturers from the user file, as the
            // user-module fact finds "Eigenbau (U)". The user folder is fresh here, so neither
            // name carries it.
            Assert.Equal(new object[] { "Lamivolt", "Quarzfeld Solar" }, GenAU_XML_Data.GetModulHersteller(0, " (U)"));
            // The same manufacturer has a type under category 1 and none under 2.
            Assert.Equal(new object[] { "QF-250P60" }, GenAU_XML_Data.GetModulTypByHersteller("Quarzfeld Solar", 0, 1));
            Assert.Empty(GenAU_XML_Data.GetModulTypByHersteller("Quarzfeld Solar", 0, 2));
            Assert.Equal(new object[] { "LV-CT85" }, GenAU_XML_Data.GetModulTypByHersteller_ohneKat("Lamivolt", 0, 2, 0));

            StructModule mod = new StructModule();
            mod.Init_Module();
            // The last argument is the thin-film material list; the 0 before it reads the shipped
            // database, where the user-module fact passes 1 to read the user file.
            GenAU_XML_Data.GetStructModByBezeichnung("LV-CT85", "Lamivolt", ref mod, 0, Duenn);
            Assert.True(mod.Modul_InDB);
            Assert.True(mod.Duennschichtmodul);
            Assert.Equal(68.5, mod.MppSpannung, 6);
        }

        [Fact]
        public void Inverters_ByCategoryAndCountry_WithTheirGrids()
        {
            Assert.Equal(new object[] { "Wandelwerk WW 10000 TL3", "Wandelwerk WW 3000" }, GenAU_XML_Data.GetWRDatenByKategorie(9090, null));
            // Category 4 narrows the list to the TL3 model, which also has a second DC input limit
            // (MaxDcStrom[1] = 11).
            Assert.Equal(new object[] { "Wandelwerk WW 10000 TL3" }, GenAU_XML_Data.GetWRDatenByKategorie(4, null));
            Assert.Equal(new object[] { "Wandelwerk WW 10000 TL3" }, GenAU_XML_Data.GetWRDatenByLand(2, null));
            Assert.Equal(new object[] { "Wandelwerk WW 3000" }, GenAU_XML_Data.GetWRDatenByKategorieUndLand(2, 1, null));

            StructWR wr = new StructWR();
            wr.Init_WR();
            GenAU_XML_Data.GetStructWRByBezeichnung("Wandelwerk WW 10000 TL3", ref wr);
            Assert.Equal(11, wr.MaxDcStrom[1], 6);
            // NetzCode is cast to uint for the grid lookup; one model lists one grid, the other
            // lists two.
            Assert.Equal(new object[] { "400" }, GenAU_XML_Data.GetNetzByKategorie((uint)wr.NetzCode));
            GenAU_XML_Data.GetStructWRByBezeichnung("Wandelwerk WW 3000", ref wr);
            Assert.Equal(new object[] { "220", "230" }, GenAU_XML_Data.GetNetzByKategorie((uint)wr.NetzCode));
        }

        [Fact]
        public void ModuleParameters_ReadEveryColumnPerMaterial()
        {
            StructModulParameter para = new StructModulParameter();
            // Fills parallel arrays: index k of Material lines up with Cr, Es and Ukorr at the
            // same k.
            GenAU_XML_Data.ReadModulParameterCSV(ref para);
            int k = Array.IndexOf(para.Material, "CdTe");
            Assert.True(k >= 0);
            Assert.Equal(0.00002, para.Cr[k], 9);
            Assert.Equal(0.01, para.Es[k], 9);
            Assert.Equal(0.0886, para.Ukorr[k], 9);
        }

        [Fact]
        public void UserModule_SaveChangeDelete_RoundTripsThroughTheUserFile()
        {
            StructModule mod = new StructModule();
            mod.Init_Module();
            mod.Hersteller = "Eigenbau";
            mod.Modulbezeichnung = "EB-200";
            mod.Material = "poly-Si";
            mod.Nennleistung = 200.5;
            // Before the write, the pair is expected to give 1 against the shipped database and 0
            // against the user file; after WriteModuleXml, the user-file check gives 3.
            Assert.Equal(1, GenAU_XML_Data.DatabasePruefen("EB-200", "Eigenbau", 0));
            Assert.Equal(0, GenAU_XML_Data.DatabasePruefen("EB-200", "Eigenbau", 1));

            // Lands in the user folder under the temporary XDG_DATA_HOME, which Dispose deletes.
            GenAU_XML_Data.WriteModuleXml(mod);
            Assert.Equal(3, GenAU_XML_Data.DatabasePruefen("EB-200", "Eigenbau", 1));
            Assert.Contains("Eigenbau (U)", GenAU_XML_Data.GetModulHersteller(0, " (U)"));
            StructModule read = new StructModule();
            GenAU_XML_Data.GetStructModByBezeichnung("EB-200", "Eigenbau", ref read, 1, Duenn);
            Assert.Equal(200.5, read.Nennleistung, 6);

            mod.Modulbezeichnung = "EB-210";
            // The old manufacturer and type find the entry, which then takes mod's new type,
            // EB-210.
            GenAU_XML_Data.AendereModuleXml(mod, "Eigenbau", "EB-200");
            Assert.Equal(new object[] { "EB-210" }, GenAU_XML_Data.GetModulTypByHersteller("Eigenbau", 1, 0));

            // Deletes by mod's current type, EB-210, leaving the manufacturer with no types.
            GenAU_XML_Data.LoeschenModulXML(mod);
            Assert.Empty(GenAU_XML_Data.GetModulTypByHersteller("Eigenbau", 1, 0));
        }

        [Fact]
        public void DatabaseInfo_NamesEveryVersion()
        {
            GenAU_XML_Data.DatenbankAktualisieren();
            // Five named versions are expected, followed by a sixth entry, "-".
            Assert.Equal(new[] { "Module: V1.0", "Modulparameter: V1.0", "Wechselrichter: V1.0", "Netze: V1.0", "Standorte: V1.0", "-" },
                GenAU_XML_Data.GetDatenbankInfo());

            // A missing module parameter file ends in FileLoadException like any other failure.
            string data = Path.Combine(temp, "data");
            Directory.CreateDirectory(data);
            // Copies each shipped daten_xs file except daten_xs5 into the temporary data folder,
            // and Init then points the library there.
            foreach (string datei in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"), "daten_xs*"))
                if (Path.GetFileName(datei) != "daten_xs5") File.Copy(datei, Path.Combine(data, Path.GetFileName(datei)));
            GenAU_XML_Data.Init(temp);
            Assert.Throws<FileLoadException>(() => GenAU_XML_Data.DatenbankAktualisieren());
        }

        [Fact]
        public void SunAngles_OfASite_ComeFromItsFileInTheDataFolder()
        {
            Directory.CreateDirectory(Path.Combine(temp, "data"));
            // The first four lines are skipped. The asserts take hoehe from the fourth field and
            // azimut from the fifth, given in degrees with a decimal comma and returned in
            // radians: 45 → π/4, 30,5 → 30.5·π/180, -90 → -π/2.
            File.WriteAllLines(Path.Combine(temp, "data", "Kassel.csv"), new[] { "a", "b", "c", "d", "1;1;30;45;90", "1;1;90;30,5;-90" });
            GenAU_XML_Data.Init(temp);
            GenAU_XML_Data.ReadWinkeldaten("Kassel", out double[] hoehe, out double[] azimut);
            Assert.Equal(Math.PI / 4, hoehe[0], 9);
            Assert.Equal(30.5 * Math.PI / 180, hoehe[1], 9);
            Assert.Equal(-Math.PI / 2, azimut[1], 9);
        }

        [Fact]
        public void FileThatDoesNotDecrypt_EndsInFileLoadException()
        {
            Directory.CreateDirectory(Path.Combine(temp, "data"));
            // Plain XML under a data file name; reading it through GetRegion must end in
            // FileLoadException rather than be parsed.
            File.WriteAllText(Path.Combine(temp, "data", "daten_xs3"), "<csvimport name=\"plain\" version=\"1\"/>");
            GenAU_XML_Data.Init(temp);
            Assert.Throws<FileLoadException>(() => GenAU_XML_Data.GetRegion(true));
        }
    }
}
