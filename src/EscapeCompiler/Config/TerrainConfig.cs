/*
 * Describes one terrain: name, config class, path and display name, each raising PropertyChanged
 * on an ordinal change. Name is the key missions use to find the terrain, and ConfigClass becomes
 * the suffix of every mission name on it.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace EscapeCompiler.Config
{
    public class TerrainConfig: ConfigBase
    {
        private string _name;
        /// <summary>
        /// Key of TerrainDic, matched against a mission's TerrainName. Duplicates across a config
        /// and its subconfigs are dropped with a warning.
        /// </summary>
        public string Name
        {
            get => _name;
            set
            {
                if (string.Equals(_name, value, StringComparison.Ordinal))
                    return;
                _name = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.Name);
            }
        }

        private string _configclass;
        /// <summary>
        /// MissionConfig.Name reads this on every call, so changing it changes each linked
        /// mission's Name without notifying those missions.
        /// </summary>
        public string ConfigClass
        {
            get => _configclass;
            set
            {
                if (string.Equals(_configclass, value, StringComparison.Ordinal))
                    return;
                _configclass = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.ConfigClass);
            }
        }

        private string _terrainpath;
        public string TerrainPath
        {
            get => _terrainpath;
            set
            {
                if (string.Equals(_terrainpath, value, StringComparison.Ordinal))
                    return;
                _terrainpath = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.TerrainPath);
            }
        }

        private string _displayname;
        /// <summary>
        /// Set by LoadConfig from the ISLANDNAME replacement, and stays null when that key is
        /// absent.
        /// </summary>
        public string DisplayName
        {
            get => _displayname;
            set
            {
                if (string.Equals(_displayname, value, StringComparison.Ordinal))
                    return;
                _displayname = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.DisplayName);
            }
        }

    }
}
