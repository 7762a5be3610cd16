/*
 * Holds one reusable PropertyChangedEventArgs per settings property, so a setter hands the same
 * instance to PropertyChanged on every raise instead of building a new one.
 * PropertyChangedEventArgs exposes only a read-only PropertyName, so sharing one instance across
 * objects changes nothing a listener sees. Listeners, and the setter test in JobTests, match by
 * the string inside and not by the field name, so each string has to equal its property's name
 * exactly, including case.
 */
using System.ComponentModel;

namespace EscapeCompilerLib
{
    /// <summary>
    /// One shared event argument per settings property, so setters raise PropertyChanged without
    /// allocating. Each carries the name of the property whose setter raises it.
    /// </summary>
    public static class PropertyChangedArgs
    {
        /// <summary>
        /// Fields run in case-insensitive alphabetical order of their names, with cpbo set apart at
        /// the end, so a new property's argument goes in by its name.
        /// </summary>
        public static readonly PropertyChangedEventArgs AddonList = new PropertyChangedEventArgs("AddonList");
        public static readonly PropertyChangedEventArgs Addons = new PropertyChangedEventArgs("Addons");
        public static readonly PropertyChangedEventArgs BuildDir = new PropertyChangedEventArgs("BuildDir");
        public static readonly PropertyChangedEventArgs Code = new PropertyChangedEventArgs("Code");
        public static readonly PropertyChangedEventArgs ConfigClass = new PropertyChangedEventArgs("ConfigClass");
        public static readonly PropertyChangedEventArgs DisplayName = new PropertyChangedEventArgs("DisplayName");
        public static readonly PropertyChangedEventArgs Flavor = new PropertyChangedEventArgs("Flavor");
        public static readonly PropertyChangedEventArgs IndepFaction = new PropertyChangedEventArgs("IndepFaction");
        public static readonly PropertyChangedEventArgs IsActive = new PropertyChangedEventArgs("IsActive");
        public static readonly PropertyChangedEventArgs Islands = new PropertyChangedEventArgs("Islands");
        public static readonly PropertyChangedEventArgs LegacyMissionList = new PropertyChangedEventArgs("LegacyMissionList");
        public static readonly PropertyChangedEventArgs MissionDic = new PropertyChangedEventArgs("MissionDic");
        public static readonly PropertyChangedEventArgs MissionList = new PropertyChangedEventArgs("MissionList");
        /// <summary>
        /// Lower-case n, as the property is spelled; a string of "MissionName" would not match it,
        /// and the setter test in JobTests would report the mismatch.
        /// </summary>
        public static readonly PropertyChangedEventArgs Missionname = new PropertyChangedEventArgs("Missionname");
        public static readonly PropertyChangedEventArgs Missions = new PropertyChangedEventArgs("Missions");
        public static readonly PropertyChangedEventArgs Mod = new PropertyChangedEventArgs("Mod");
        public static readonly PropertyChangedEventArgs ModDic = new PropertyChangedEventArgs("ModDic");
        public static readonly PropertyChangedEventArgs ModList = new PropertyChangedEventArgs("ModList");
        public static readonly PropertyChangedEventArgs ModName = new PropertyChangedEventArgs("ModName");
        /// <summary>
        /// Modpath and UnitclassPath keep a lower-case second word, as their properties do.
        /// </summary>
        public static readonly PropertyChangedEventArgs Modpath = new PropertyChangedEventArgs("Modpath");
        public static readonly PropertyChangedEventArgs Mods = new PropertyChangedEventArgs("Mods");
        /// <summary>
        /// Raised both by a Name setter and by a mission's Terrain setter, because a mission's Name
        /// is composed from its Terrain.
        /// </summary>
        public static readonly PropertyChangedEventArgs Name = new PropertyChangedEventArgs("Name");
        public static readonly PropertyChangedEventArgs OpforFaction = new PropertyChangedEventArgs("OpforFaction");
        public static readonly PropertyChangedEventArgs PackedDir = new PropertyChangedEventArgs("PackedDir");
        public static readonly PropertyChangedEventArgs ParsedFiles = new PropertyChangedEventArgs("ParsedFiles");
        public static readonly PropertyChangedEventArgs PlayableUnitsClass = new PropertyChangedEventArgs("PlayableUnitsClass");
        public static readonly PropertyChangedEventArgs PlayerFaction = new PropertyChangedEventArgs("PlayerFaction");
        /// <summary>
        /// Lower-case s, matching the property that holds a ModConfig.Side value.
        /// </summary>
        public static readonly PropertyChangedEventArgs Playerside = new PropertyChangedEventArgs("Playerside");
        public static readonly PropertyChangedEventArgs Replace = new PropertyChangedEventArgs("Replace");
        public static readonly PropertyChangedEventArgs Required = new PropertyChangedEventArgs("Required");
        public static readonly PropertyChangedEventArgs SQMFile = new PropertyChangedEventArgs("SQMFile");
        public static readonly PropertyChangedEventArgs Subconfigs = new PropertyChangedEventArgs("Subconfigs");
        /// <summary>
        /// A mission's setter raises this right after Name, in that order, as JobTests expects.
        /// </summary>
        public static readonly PropertyChangedEventArgs Terrain = new PropertyChangedEventArgs("Terrain");
        public static readonly PropertyChangedEventArgs TerrainDic = new PropertyChangedEventArgs("TerrainDic");
        public static readonly PropertyChangedEventArgs TerrainList = new PropertyChangedEventArgs("TerrainList");
        public static readonly PropertyChangedEventArgs TerrainName = new PropertyChangedEventArgs("TerrainName");
        public static readonly PropertyChangedEventArgs TerrainPath = new PropertyChangedEventArgs("TerrainPath");
        public static readonly PropertyChangedEventArgs UnitclassPath = new PropertyChangedEventArgs("UnitclassPath");

        /// <summary>
        /// Raised by EscapeConfig.CpboFile, whose JSON key is "cpbo".
        /// </summary>
        public static readonly PropertyChangedEventArgs cpbo = new PropertyChangedEventArgs("CpboFile");
    }
}
