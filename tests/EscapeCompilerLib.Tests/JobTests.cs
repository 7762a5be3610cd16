/*
 * Runs whole jobs of the library against the sample repository: loading a config with its
 * subconfig, packing one mission and reading the PBO back through PboReader, copying a file
 * collection to a folder, and checking change notifications from every config setter. Each test
 * loads its own config or builds its own objects and writes into a fresh temporary folder, so the
 * tests share nothing but the sample files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EscapeCompiler.Build;
using EscapeCompiler.Config;
using Xunit;

namespace EscapeCompilerLib.Tests
{
    /// <summary>
    /// One test a job of the library, on the example's sample repository.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Resolved under the test binaries' folder, so the sample repository has to be present
        /// there when the tests run.
        /// </summary>
        public static readonly string Sample = Path.Combine(AppContext.BaseDirectory, "sample");
        public static readonly string SampleConfig = Path.Combine(Sample, "config.json");

        [Fact]
        public void LoadConfig_MergesSubconfigAndLinksMissions()
        {
            var config = EscapeLegacyConfig.LoadConfig(SampleConfig);

            // Assert.Single also returns the one terrain, kept to check below that missions refer
            // to that same object rather than to equal copies.
            var terrain = Assert.Single(config.TerrainList);
            Assert.Equal("Sand Island", terrain.DisplayName);
            Assert.Equal(new[] { "Classic", "Eastern" }, config.ModList.Select(m => m.Name));
            Assert.Equal(new[] { "Escape.sandbox", "EscapeEast.sandbox" }, config.MissionList.Select(m => m.Name));
            Assert.All(config.MissionList, m => Assert.Same(terrain, m.Terrain));
            // Pairs mods with missions by position: the first mission uses Classic, the second
            // Eastern.
            Assert.Equal(config.ModList, config.MissionList.Select(m => m.Mod));

            var classic = config.ModList[0];
            Assert.Equal(new[] { "Classic", "Blue", "Red", "Green" }, new[] { classic.Flavor, classic.PlayerFaction, classic.OpforFaction, classic.IndepFaction });
            Assert.Equal(ModConfig.Side.WEST, classic.Playerside);
            Assert.Equal(new[] { "blue_rifleman", "blue_medic" }, classic.PlayableUnitsClass);
            Assert.Empty(classic.Replace);

            // Defined only in the subconfig beside the config.
            var eastern = config.ModList[1];
            // The Eastern mod names no independent side, so IndepFaction falls back to
            // "Undefined", as RuleTests also checks for mod B.
            Assert.Equal(new[] { "Eastern", "Red", "Blue", "Undefined" }, new[] { eastern.Flavor, eastern.PlayerFaction, eastern.OpforFaction, eastern.IndepFaction });
            Assert.Equal(ModConfig.Side.EAST, eastern.Playerside);
            Assert.Equal(new[] { "red_rifleman" }, eastern.PlayableUnitsClass);
        }

        [Fact]
        public void PackMission_WritesPboWithFilledPlaceholders()
        {
            var config = EscapeLegacyConfig.LoadConfig(SampleConfig);
            var outdir = Directory.CreateTempSubdirectory().FullName;

            // DevVersion is set before packing; defines.hpp below then shows it joined to the
            // config's VERSION with a space, "1.0" and "42" giving "1.0 42".
            new EscapeBuilder(config, Sample) { DevVersion = "42" }.PackMission(config.MissionList[0], outdir);

            var pbo = PboReader.Read(Path.Combine(outdir, "Escape.sandbox.pbo"));
            // Keys and values alternate, and the last value is empty, which PboReader keeps
            // because only an empty key ends the list.
            Assert.Equal(new[] { "engine", "arma3", "author", "Alex Example", "PackedWith", "Escape Dev Compiler v0.1", "Git SHA", "" }, pbo.Properties);
            Assert.Equal("mission.sqm", pbo.Files[0].Key);
            var sep = Path.DirectorySeparatorChar;
            // Only mission.sqm's place is fixed, so the rest is compared after an ordinal sort;
            // paths use the platform's separator.
            Assert.Equal(
                new[] { "Island" + sep + "island.sqf", "Units" + sep + "UnitClasses.sqf", "Units" + sep + "sub" + sep + "vehicles.sqf", "defines.hpp", "functions" + sep + "fn_briefing.sqf", "mission.sqm" },
                pbo.Files.Select(f => f.Key).OrderBy(k => k, StringComparer.Ordinal));
            Assert.Equal("briefingName = \"Escape: Classic Blue vs Red on Sand Island\";\nside = \"WEST\";\nunits[] = {\"blue_rifleman\", \"blue_medic\"};\n", pbo.Text("mission.sqm"));
            Assert.Equal("#define VERSION \"1.0 42\"\n", pbo.Text("defines.hpp"));
            Assert.Equal("hint \"Classic Blue vs Red on Sand Island\";\n", pbo.Text("functions" + sep + "fn_briefing.sqf"));
            // Not in the placeholder list, so left as it was.
            Assert.Equal(File.ReadAllText(Path.Combine(Sample, "Islands", "Sandbox", "island.sqf")), pbo.Text("Island" + sep + "island.sqf"));
        }

        [Fact]
        public void WriteToFolder_PutsEachFileUnderItsVirtualPath()
        {
            var folder = Path.Combine(Sample, "Mods", "Classic");
            var mod = new FileCollection(folder, "Units");
            // Each file's VirtualFilepath is its folder below the given prefix: "Units" for the
            // file at the top and "Units" plus "sub" for the one in the sub folder.
            Assert.Equal(new[] { "Units", Path.Combine("Units", "sub") }, mod.Files.Select(f => f.VirtualFilepath).OrderBy(p => p, StringComparer.Ordinal));

            var outdir = Directory.CreateTempSubdirectory().FullName;
            mod.WriteToFolder(outdir);

            foreach (var file in new[] { "UnitClasses.sqf", Path.Combine("sub", "vehicles.sqf") })
            {
                Assert.Equal(File.ReadAllBytes(Path.Combine(folder, file)), File.ReadAllBytes(Path.Combine(outdir, "Units", file)));
            }
        }

        [Fact]
        public void EverySetterRaisesItsPropertyNameOnceOnChange()
        {
            var configTypes = typeof(ConfigBase).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(ConfigBase)) && !t.IsAbstract);
            foreach (var type in configTypes)
            {
                foreach (var property in type.GetProperties().Where(p => p.CanWrite))
                {
                    // A fresh instance per property, so events from earlier properties' sets are
                    // never counted.
                    var config = (ConfigBase)Activator.CreateInstance(type);
                    var raised = new List<string>();
                    config.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);
                    var value = NewValue(property.PropertyType);

                    // The same value is set twice: the first set must raise, the second must raise
                    // nothing because nothing changed.
                    property.SetValue(config, value);
                    property.SetValue(config, value);

                    // A mission's Name is composed from its Terrain, so both are raised.
                    var expected = property.Name == "Terrain" ? new[] { "Name", "Terrain" } : new[] { property.Name };
                    // SequenceEqual also checks order, so Name has to come before Terrain.
                    Assert.True(expected.SequenceEqual(raised), type.Name + "." + property.Name + " raised " + string.Join(",", raised));
                }
            }
        }

        /// <summary>
        /// Returns "changed" for strings, true for bools, the enum's last member, and otherwise a
        /// new instance from the parameterless constructor.
        /// </summary>
        static object NewValue(Type type)
        {
            if (type == typeof(string))
            {
                return "changed";
            }
            if (type == typeof(bool))
            {
                return true;
            }
            if (type.IsEnum)
            {
                return Enum.GetValues(type).Cast<object>().Last();
            }
            return Activator.CreateInstance(type);
        }
    }
}
