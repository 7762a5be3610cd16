/*
 * Describes one mission: its name, SQM file, active flag, and the terrain and mod it belongs to,
 * each raising PropertyChanged on a real change. The public Name is derived from the stored name
 * plus the terrain's ConfigClass, so Terrain must be set before Name is read.
 */
using System;
using System.Runtime.CompilerServices;

namespace EscapeCompiler.Config
{
    public class MissionConfig: ConfigBase
    {
        private string name;
        public string Name
        {
            // A stored name of Escape with ConfigClass Island1 reads back as Escape.Island1. With
            // Terrain null, this throws NullReferenceException.
            get => name + "." + Terrain.ConfigClass;
            set
            {
                // Compares against the stored name without the suffix, not against the value the
                // getter returns.
                if (string.Equals(name, value, StringComparison.Ordinal))
                    return;
                name = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.Name);
            }
        }

        
        private TerrainConfig _terrainconfig;
        public TerrainConfig Terrain
        {
            get => _terrainconfig;
            set
            {
                if (Equals(_terrainconfig,value))
                    return;
                _terrainconfig = value;
                // Name is raised too, because its getter depends on Terrain.
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.Name);
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.Terrain);
            }
        }

        private string _sqmfile;
        public string SQMFile
        {
            get => _sqmfile;
            set
            {
                if (string.Equals(_sqmfile, value, StringComparison.Ordinal))
                    return;
                _sqmfile = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.SQMFile);
            }
        }

        private ModConfig _mod;
        public ModConfig Mod
        {
            get => _mod;
            set
            {
                if (Equals(_mod, value))
                    return;
                _mod = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.Mod);
            }
        }
        private bool _active;
        public bool IsActive
        {
            get => _active;
            set {
                if (_active == value)
                    return;
                _active = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.IsActive);
            }
        }
    }
}
