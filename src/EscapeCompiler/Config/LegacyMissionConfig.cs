/*
 * Adds the terrain and mod names read from a legacy mission entry. EscapeLegacyConfig.LoadConfig
 * later uses them as dictionary keys to set the inherited Terrain and Mod.
 */
using System;
using System.Runtime.CompilerServices;

namespace EscapeCompiler.Config
{
    public class LegacyMissionConfig : MissionConfig
    {
        private string _terrainname;
        public string TerrainName
        {
            get => _terrainname;
            set
            {
                // Ordinal comparison, matching the case-sensitive default lookup that TerrainDic
                // uses for this name.
                if (string.Equals(_terrainname, value, StringComparison.Ordinal))
                    return;
                _terrainname = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.TerrainName);
            }
        }

        private string _modname;
        public string ModName
        {
            get => _modname;
            set
            {
                if (string.Equals(_modname, value, StringComparison.Ordinal))
                    return;
                _modname = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.ModName);
            }
        }
    }
}
