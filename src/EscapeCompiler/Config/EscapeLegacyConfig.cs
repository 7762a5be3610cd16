/*
 * Loads the legacy JSON config format and turns its raw arrays into typed mod, terrain and mission
 * objects. LoadConfig deserializes the file, converts each Mods and Islands entry into name-keyed
 * dictionaries, and collects Missions into LegacyMissionList. It then loads every Subconfigs file
 * recursively and merges it into this one. Only after merging are missions linked to a terrain and
 * mod by name, so a mission may refer to a mod or terrain defined in another file. Finally, the
 * dictionaries are copied into the inherited ModList, TerrainList and MissionList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;

namespace EscapeCompiler.Config
{
    public class EscapeLegacyConfig : EscapeConfig
    {
        /// <summary>
        /// Shared by every instance and used to warn about duplicate names while loading.
        /// </summary>
        public static Logger log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Raw mod entries from JSON. Each needs require and replace keys, because a missing one
        /// makes its ToString call throw and aborts the load.
        /// </summary>
        private JArray _Mods;
        public JArray Mods
        {
            get => _Mods;
            set {
                if (Equals(Mods, value))
                    return;
                _Mods = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.Mods);
            }
        }

        private JArray _Islands;
        public JArray Islands
        {
            get => _Islands;
            set {
                if (Equals(Islands, value))
                    return;
                _Islands = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.Islands);
            }
        }

        private JArray _Missions;
        public JArray Missions
        {
            get => _Missions;
            set
            {
                if (Equals(Missions, value))
                    return;
                _Missions = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.Missions);
            }
        }

        private List<LegacyMissionConfig> _legacymissionlist;
        public List<LegacyMissionConfig> LegacyMissionList
        {
            get => _legacymissionlist;
            set
            {
                if (Equals(LegacyMissionList, value))
                    return;
                _legacymissionlist = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.LegacyMissionList);
            }
        }

        /// <summary>
        /// Mods keyed by Name. The first definition of a name wins, and later ones are logged and
        /// dropped.
        /// </summary>
        private Dictionary<string, ModConfig> _moddic;
        public Dictionary<string, ModConfig> ModDic
        {
            get => _moddic;
            set {
                if (Equals(ModDic, value))
                    return;
                _moddic = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.ModDic);
            }
        }

        private Dictionary<string, TerrainConfig> _terraindic;
        public Dictionary<string, TerrainConfig> TerrainDic
        {
            get => _terraindic;
            set
            {
                if (Equals(TerrainDic, value))
                    return;
                _terraindic = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.TerrainDic);
            }
        }

        private Dictionary<string, MissionConfig> _missiondic;
        public Dictionary<string, MissionConfig> MissionDic
        {
            get => _missiondic;
            set
            {
                if (Equals(MissionDic, value))
                    return;
                _missiondic = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.MissionDic);
            }
        }

        private JArray _addons;
        public JArray Addons
        {
            get => _addons;
            set
            {
                if (Equals(Addons, value))
                    return;
                _addons = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.Addons);
            }
        }

        public static EscapeLegacyConfig LoadConfig(string path)
        {
            try
            {
                // Newtonsoft matches JSON keys to properties case-insensitively, so Mods, Islands,
                // Missions and Subconfigs are filled from the file. If any of the first three is
                // absent, it stays null and its foreach throws.
                EscapeLegacyConfig config = JsonConvert.DeserializeObject<EscapeLegacyConfig>(File.ReadAllText(path));
                
                foreach (JToken modtoken in config.Mods)
                {
                    JObject modobj = (JObject)modtoken;
                    ModConfig modconfig = new ModConfig();
                    modconfig.Name = (string)modobj["name"];
                    modconfig.Modpath = (string)modobj["path"];
                    modconfig.Required = JsonConvert.DeserializeObject<List<string>>(modobj["require"].ToString());
                    modconfig.Replace = JsonConvert.DeserializeObject<Dictionary<string,string>>(modobj["replace"].ToString());

                    // The MOD value packs flavor and factions into one string. It is split into
                    // fields and then removed, so it is not kept as a plain replacement.
                    if(modconfig.Replace.ContainsKey("MOD"))
                    {
                        // The match is unanchored. For Desert Heavy NATO vs CSAT and AAF, group 1
                        // is Desert Heavy, group 2 NATO, group 3 CSAT, and the optional tail after
                        // and gives group 4 AAF.
                        Match match = Regex.Match(modconfig.Replace["MOD"],@"([a-zA-Z\s]+) ([a-zA-Z]+) vs ([a-zA-Z]+)(?>(?>\sand\s)*([a-zA-Z\s]+))?");
                        if(match.Success && match.Groups.Count >= 4)
                        {
                            modconfig.Flavor = match.Groups[1].Value;
                            modconfig.PlayerFaction = match.Groups[2].Value;
                            modconfig.OpforFaction = match.Groups[3].Value;
                            // Group 4 is empty when nothing follows the third faction, as in
                            // Desert NATO vs CSAT, and IndepFaction then becomes Undefined.
                            if(match.Groups.Count >= 4 && match.Groups[4].Value.CompareTo("")!=0)
                            {
                                modconfig.IndepFaction = match.Groups[4].Value;
                            }
                            else
                            {
                                modconfig.IndepFaction = "Undefined";
                            }
                        }
                        else
                        {
                            // A MOD value that does not fit the pattern sets every faction field
                            // to Undefined, and the key is still removed below.
                            modconfig.Flavor = "Undefined";
                            modconfig.PlayerFaction = "Undefined";
                            modconfig.OpforFaction = "Undefined";
                            modconfig.IndepFaction = "Undefined";
                        }
                        modconfig.Replace.Remove("MOD");
                    }
                    if(modconfig.Replace.ContainsKey("PLAYERSIDE"))
                    {
                        // Only WEST and EAST are recognised. Any other value leaves Playerside at
                        // its default of WEST, yet the key is still removed.
                        switch(modconfig.Replace["PLAYERSIDE"])
                        {
                            case "WEST":
                                modconfig.Playerside = ModConfig.Side.WEST;
                                break;
                            case "EAST":
                                modconfig.Playerside = ModConfig.Side.EAST;
                                break;
                            default:
                                break;
                        }
                        modconfig.Replace.Remove("PLAYERSIDE");
                    }
                    // ToArray takes a snapshot because removing from a Dictionary while
                    // enumerating it throws. Each key containing PLAYERUNIT, such as PLAYERUNIT1
                    // or PLAYERUNIT2, moves its value into PlayableUnitsClass, and whatever
                    // remains in Replace stays as ordinary replacements.
                    foreach(KeyValuePair<string,string> replacement in modconfig.Replace.ToArray())
                    {
                        if(replacement.Key.Contains("PLAYERUNIT"))
                        {
                            modconfig.PlayableUnitsClass.Add(replacement.Value);
                            modconfig.Replace.Remove(replacement.Key);
                        }
                    }
                    // ContainsKey throws ArgumentNullException if the entry has no name, which
                    // aborts the whole load.
                    if(!config.ModDic.ContainsKey(modconfig.Name))
                    {
                        config.ModDic.Add(modconfig.Name, modconfig);
                    }
                    else
                    {
                        log.Warn("Multiple config definitions of a mod {Modname}. Modnames must be unique.", modconfig.Name);
                    }
                }
                foreach (JToken islandToken in config.Islands)
                {
                    JObject islandObj = (JObject)islandToken;
                    TerrainConfig terrainconfig = new TerrainConfig();
                    terrainconfig.Name = (string)islandObj["name"];
                    terrainconfig.ConfigClass = (string)islandObj["class"];
                    terrainconfig.TerrainPath = (string)islandObj["path"];
                    // Terrain replacements are read only for ISLANDNAME. The dictionary is not
                    // kept, so DisplayName stays null when that key is absent.
                    Dictionary<string, string> replace = JsonConvert.DeserializeObject<Dictionary<string, string>>(islandObj["replace"].ToString());
                    if(replace.ContainsKey("ISLANDNAME"))
                    {
                        terrainconfig.DisplayName = replace["ISLANDNAME"];
                    }
                    if(!config.TerrainDic.ContainsKey(terrainconfig.Name))
                    {
                        config.TerrainDic.Add(terrainconfig.Name, terrainconfig);
                    }
                    else
                    {
                        log.Warn("Multiple config definitions of a terrain {Terrainname}. Terrainnames must be unique.", terrainconfig.Name);
                    }
                }
                // A fresh list replaces anything deserialization set, so missions come only from
                // the Missions array here and from subconfigs below.
                config.LegacyMissionList = new List<LegacyMissionConfig>();
                foreach (JToken missiontoken in config.Missions)
                {
                    JObject missionobj = (JObject)missiontoken;
                    LegacyMissionConfig mission = new LegacyMissionConfig();
                    mission.Name = (string)missionobj["name"];
                    mission.SQMFile = (string)missionobj["sqm"];
                    // Only names are stored at this point. The Terrain and Mod objects are
                    // resolved after subconfigs are merged.
                    mission.TerrainName = (string)missionobj["island"];
                    mission.ModName = (string)missionobj["mod"];
                    config.LegacyMissionList.Add(mission);
                }
                foreach(string subconfig in config.Subconfigs)
                {
                    // Only the file name of the entry is used, joined to this config's directory:
                    // loading \cfg\main.json with entry sub\mods.json reads \cfg\mods.json. The
                    // call recurses, so nested subconfigs are merged into the subconfig first.
                    EscapeLegacyConfig subconfigObj = LoadConfig(Path.Combine(Path.GetDirectoryName(path), Path.GetFileName(subconfig)));

                    // Entries already in this config win over subconfig entries with the same
                    // name, and the subconfig's version is only logged.
                    foreach(KeyValuePair<string, ModConfig> entry in subconfigObj.ModDic)
                    {
                        if(!config.ModDic.ContainsKey(entry.Key))
                        {
                            config.ModDic.Add(entry.Key, entry.Value);
                        }
                        else
                        {
                            log.Warn("Duplicate modname {Modname} in subconfigs. Modnames must be unique.", entry.Key);
                        }
                    }
                    foreach(KeyValuePair<string, TerrainConfig> entry in subconfigObj.TerrainDic)
                    {
                        if(!config.TerrainDic.ContainsKey(entry.Key))
                        {
                            config.TerrainDic.Add(entry.Key, entry.Value);
                        }
                        else
                        {
                            log.Warn("Duplicate terrainname {Terrainname} in subconfigs. terrainnames must be unique.", entry.Key);
                        }
                    }

                    // Missions are appended without a duplicate check. Duplicates are caught by
                    // name when MissionDic is filled below.
                    foreach(LegacyMissionConfig entry in subconfigObj.LegacyMissionList)
                    {
                        config.LegacyMissionList.Add(entry);
                    }
                }

                foreach(LegacyMissionConfig mission in config.LegacyMissionList)
                {
                    // The null checks keep links made while loading a subconfig. Such a mission
                    // stays tied to the subconfig's own object even if this config dropped that
                    // object as a duplicate.
                    if(mission.Terrain == null && config.TerrainDic.ContainsKey(mission.TerrainName))
                    {
                        mission.Terrain = config.TerrainDic[mission.TerrainName];
                    }
                    if(mission.Mod == null && config.ModDic.ContainsKey(mission.ModName))
                    {
                        mission.Mod = config.ModDic[mission.ModName];
                    }
                    // A mission whose terrain or mod name matches nothing is left out of
                    // MissionDic without a warning.
                    if(mission.Terrain != null && mission.Mod != null)
                    {
                        // Name includes the terrain's ConfigClass, so one mission name may appear
                        // once per terrain. For example, Escape on terrains with classes Island1
                        // and Island2 gives the keys Escape.Island1 and Escape.Island2.
                        if(!config.MissionDic.ContainsKey(mission.Name))
                        {
                            config.MissionDic.Add(mission.Name, mission);
                        }
                        else
                        {
                            log.Warn("Multiple config definitions of mission {Missionname}. Missionnames must be unique.", mission.Name);
                        }
                    }
                }
                // AddRange appends, so these lists end with the merged dictionaries' values for
                // callers that read the typed lists.
                config.MissionList.AddRange(config.MissionDic.Values);
                config.TerrainList.AddRange(config.TerrainDic.Values);
                config.ModList.AddRange(config.ModDic.Values);
                return config;
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs after the EscapeConfig and ConfigBase constructors, so every list and dictionary
        /// exists before deserialization and LoadConfig add to them.
        /// </summary>
        public EscapeLegacyConfig()
        {
            ModDic = new Dictionary<string, ModConfig>();
            TerrainDic = new Dictionary<string, TerrainConfig>();
            MissionDic = new Dictionary<string, MissionConfig>();
        }
    }
}
