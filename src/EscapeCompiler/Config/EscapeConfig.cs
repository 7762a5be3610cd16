/*
 * Holds the top-level settings Code, BuildDir, PackedDir, Missionname and the cpbo file, plus the
 * lists of subconfigs, parsed files, mods, terrains, missions and addons. Every setter returns
 * early when the value is unchanged and otherwise raises PropertyChanged with the shared argument
 * for that property. Strings are compared ordinally, and lists are compared by reference.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace EscapeCompiler.Config
{
    public class EscapeConfig : ConfigBase
    {
        private string _code;
        public string Code
        {
            get => _code;
            set
            {
                // Ordinal comparison means changing foo to Foo raises PropertyChanged, while
                // setting the same text again does not.
                if (string.Equals(_code, value, StringComparison.Ordinal))
                    return;
                _code = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.Code);
            }
        }

        private string _builddir;
        public string BuildDir
        {
            get => _builddir;
            set
            {
                if (string.Equals(_builddir, value, StringComparison.Ordinal))
                    return;
                _builddir = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.BuildDir);
            }
        }

        private string _packeddir;
        public string PackedDir
        {
            get => _packeddir;
            set
            {
                if (string.Equals(_packeddir, value, StringComparison.Ordinal))
                    return;
                _packeddir = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.PackedDir);
            }
        }

        private string _missionname;
        public string Missionname
        {
            get => _missionname;
            set
            {
                if (string.Equals(_missionname, value, StringComparison.Ordinal))
                    return;
                _missionname = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.Missionname);
            }
        }

        private string _cpbo;
        /// <summary>
        /// The JSON key is cpbo rather than the property name, so config files must use cpbo for
        /// this setting.
        /// </summary>
        [JsonProperty("cpbo")]
        public string CpboFile
        {
            get => _cpbo;
            set
            {
                if (string.Equals(_cpbo, value, StringComparison.Ordinal))
                    return;
                _cpbo = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.cpbo);
            }
        }
        private List<string> _subconfigs;
        public List<string> Subconfigs
        {
            get => _subconfigs;
            set {
                // Assigning the same list object does nothing, and adding or removing items raises
                // nothing either.
                if (Equals(Subconfigs, value))
                    return;
                _subconfigs = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.Subconfigs);
            }
        }

        private List<string> _parsedFiles;
        /// <summary>
        /// The constructor does not create this list, so it stays null unless it is assigned or
        /// read from JSON.
        /// </summary>
        public List<string> ParsedFiles
        {
            get => _parsedFiles;
            set
            {
                if (Equals(ParsedFiles, value))
                    return;
                _parsedFiles = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.ParsedFiles);
            }
        }

        private List<ModConfig> _modList;
        /// <summary>
        /// EscapeLegacyConfig.LoadConfig fills this from its name-keyed mod dictionary after all
        /// subconfigs are merged.
        /// </summary>
        public List<ModConfig> ModList
        {
            get => _modList;
            set
            {
                if (Equals(ModList, value))
                    return;
                _modList = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.ModList);
            }
        }

        private List<TerrainConfig> _terrainList;
        public List<TerrainConfig> TerrainList
        {
            get => _terrainList;
            set {
                if (Equals(TerrainList, value))
                    return;
                _terrainList = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.TerrainList);
            }
        }

        private List<MissionConfig> _missionList;
        /// <summary>
        /// When loaded through LoadConfig, this holds only missions whose terrain and mod were both
        /// found by name.
        /// </summary>
        public List<MissionConfig> MissionList
        {
            get => _missionList;
            set
            {
                if (Equals(MissionList, value))
                    return;
                _missionList = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.MissionList);
            }
        }

        private List<AddonConfig> _addonList;
        public List<AddonConfig> AddonList
        {
            get => _addonList;
            set
            {
                if (Equals(AddonList, value))
                    return;
                _addonList = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.AddonList);
            }
        }

        /// <summary>
        /// The base constructor runs first and creates Replace and Required. The notifications
        /// raised here reach no handler, since none can be subscribed yet. Subconfigs starts empty,
        /// so a config without that key loads no subconfigs.
        /// </summary>
        public EscapeConfig()
        {
            Subconfigs = new List<string>();
            ModList = new List<ModConfig>();
            TerrainList = new List<TerrainConfig>();
            MissionList = new List<MissionConfig>();
            AddonList = new List<AddonConfig>();
        }
    }
}
