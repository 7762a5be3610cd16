/*
 * Holds one mod's settings: name, path, player side, faction labels, unit class path and player
 * unit class names. Each setter raises PropertyChanged only when the value really changes.
 * EscapeLegacyConfig.LoadConfig fills it from a legacy mod entry, taking flavor and factions from
 * the MOD replacement, the side from PLAYERSIDE and the unit classes from PLAYERUNIT keys.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace EscapeCompiler.Config
{
    public class ModConfig : ConfigBase
    {
        

        private string _name;
        /// <summary>
        /// Used as the key of ModDic and matched against a mission's ModName, so it must be unique
        /// across a config and its subconfigs.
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

        /// <summary>
        /// WEST is the first member, so a new ModConfig and any unrecognised PLAYERSIDE value both
        /// leave Playerside at WEST.
        /// </summary>
        public enum Side { WEST, EAST };

        private Side _playerside;
        public Side Playerside
        {
            get => _playerside;
            set
            {
                if (_playerside == value)
                    return;
                _playerside = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.Playerside);
            }
        }

        private string _unitclasspath;
        /// <summary>
        /// LoadConfig does not set this, so it stays null for mods loaded that way.
        /// </summary>
        public string UnitclassPath
        {
            get => _unitclasspath;
            set
            {
                if (string.Equals(_unitclasspath, value, StringComparison.Ordinal))
                    return;
                _unitclasspath = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.UnitclassPath);
            }
        }

        private string _flavor;
        /// <summary>
        /// Filled from the text before the player faction in the MOD value, such as Desert Heavy
        /// from Desert Heavy NATO vs CSAT, or Undefined when the pattern does not match.
        /// </summary>
        public string Flavor
        {
            get => _flavor;
            set
            {
                if (string.Equals(_flavor, value, StringComparison.Ordinal))
                    return;
                _flavor = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.Flavor);
            }
        }

        private string _playerfaction;
        public string PlayerFaction
        {
            get => _playerfaction;
            set
            {
                if (string.Equals(_playerfaction, value, StringComparison.Ordinal))
                    return;
                _playerfaction = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.PlayerFaction);
            }
        }

        private string _opforfaction;
        public string OpforFaction
        {
            get => _opforfaction;
            set
            {
                if (string.Equals(_opforfaction, value, StringComparison.Ordinal))
                    return;
                _opforfaction = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.OpforFaction);
            }
        }

        private string _indepfaction;
        /// <summary>
        /// Becomes Undefined when the MOD value names no further faction after the one following
        /// vs.
        /// </summary>
        public string IndepFaction
        {
            get => _indepfaction;
            set
            {
                if (string.Equals(_indepfaction, value, StringComparison.Ordinal))
                    return;
                _indepfaction = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.IndepFaction);
            }
        }

        private string _modpath;
        public string Modpath
        {
            get => _modpath;
            set
            {
                if (string.Equals(_modpath, value, StringComparison.Ordinal))
                    return;
                _modpath = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.Modpath);
            }
        }

        /// <summary>
        /// Created inline so LoadConfig can add PLAYERUNIT values without assigning a list first.
        /// </summary>
        private List<string> _playableUnitsClass = new List<string>();
        public List<string> PlayableUnitsClass
        {
            get => _playableUnitsClass;
            set
            {
                if (Equals(_playableUnitsClass, value))
                    return;
                _playableUnitsClass = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.PlayableUnitsClass);
            }
        }

    }
}
