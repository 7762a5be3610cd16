/*
 * Pins down, on a small hand-written config and on the sample, which mod and island entries
 * survive loading, how a mod's text is split into factions, how the player side is read, and how
 * packing treats the version and a missing output folder.
 */
using System.IO;
using System.Linq;
using EscapeCompiler.Build;
using EscapeCompiler.Config;
using Xunit;

namespace EscapeCompilerLib.Tests
{
    /// <summary>
    /// The rules that loading and packing rest on.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void LoadConfig_ParsesModEntriesKeepsFirstNamesAndDropsUnlinkedMissions()
        {
            var folder = Directory.CreateTempSubdirectory().FullName;
            // Mod A and island T each appear twice, the island across two files; mission 'lost'
            // names an island that does not exist. The loader accepts this single-quoted JSON.
            File.WriteAllText(Path.Combine(folder, "config.json"), @"{ 'Subconfigs': [ 'sub.json' ],
                'Mods': [
                    { 'name': 'A', 'path': 'first', 'require': [], 'replace': { 'MOD': 'Dark Blue vs Red and Green', 'PLAYERSIDE': 'EAST' } },
                    { 'name': 'A', 'path': 'second', 'require': [], 'replace': {} },
                    { 'name': 'B', 'path': 'b', 'require': [], 'replace': { 'MOD': 'Dark Blue vs Red', 'PLAYERSIDE': 'NORTH' } },
                    { 'name': 'C', 'path': 'c', 'require': [], 'replace': { 'MOD': 'nonsense' } } ],
                'Islands': [ { 'name': 'T', 'class': 't', 'path': 't', 'replace': { 'ISLANDNAME': 'First' } } ],
                'Missions': [
                    { 'name': 'kept', 'sqm': 'x', 'island': 'T', 'mod': 'B' },
                    { 'name': 'lost', 'sqm': 'x', 'island': 'Nowhere', 'mod': 'A' } ] }");
            File.WriteAllText(Path.Combine(folder, "sub.json"),
                "{ 'Mods': [], 'Islands': [ { 'name': 'T', 'class': 'u', 'path': 'u', 'replace': { 'ISLANDNAME': 'Second' } } ], 'Missions': [] }");

            var config = EscapeLegacyConfig.LoadConfig(Path.Combine(folder, "config.json"));

            Assert.Equal(new[] { "A", "B", "C" }, config.ModList.Select(m => m.Name));
            var factions = config.ModList.Select(m => new[] { m.Flavor, m.PlayerFaction, m.OpforFaction, m.IndepFaction });
            // Worked split: "Dark Blue vs Red and Green" gives Dark, Blue, Red, Green; without
            // "and Green" the independent side is "Undefined"; "nonsense" leaves all four
            // "Undefined".
            Assert.Equal(new[]
            {
                new[] { "Dark", "Blue", "Red", "Green" },
                new[] { "Dark", "Blue", "Red", "Undefined" },
                new[] { "Undefined", "Undefined", "Undefined", "Undefined" },
            }, factions);
            Assert.Equal("first", config.ModList[0].Modpath);
            // "EAST" is read as given, while "NORTH" ends up WEST.
            Assert.Equal(new[] { ModConfig.Side.EAST, ModConfig.Side.WEST }, config.ModList.Take(2).Select(m => m.Playerside));
            Assert.Equal("First", Assert.Single(config.TerrainList).DisplayName);
            // The mission name gets the island's class appended after a dot; 'lost' is dropped for
            // its unknown island.
            Assert.Equal("kept.t", Assert.Single(config.MissionList).Name);
        }

        [Fact]
        public void PackMission_AppendsDevVersionOnlyToConfigVersionAndThrowsOnMissingFolder()
        {
            var config = EscapeLegacyConfig.LoadConfig(JobTests.SampleConfig);
            // With VERSION gone from the config's replacements, DevVersion is not applied on its
            // own and the placeholder is left in the file.
            config.Replace.Remove("VERSION");
            var builder = new EscapeBuilder(config, JobTests.Sample) { DevVersion = "42" };
            var outdir = Directory.CreateTempSubdirectory().FullName;

            builder.PackMission(config.MissionList[0], outdir);
            Assert.Equal("#define VERSION \"{* VERSION *}\"\n", PboReader.Read(Path.Combine(outdir, "Escape.sandbox.pbo")).Text("defines.hpp"));

            // The packing error reaches the caller.
            var missing = Path.Combine(outdir, "missing");
            // The error propagates to the caller and no output folder is created.
            Assert.Throws<DirectoryNotFoundException>(() => builder.PackMission(config.MissionList[0], missing));
            Assert.False(Directory.Exists(missing));
        }
    }
}
