/*
 * Serves as the base for every config object. It holds Replace and Required, and raises
 * PropertyChanged when either is assigned a different instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace EscapeCompiler.Config
{
    public abstract class ConfigBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private Dictionary<string, string> _replace;
        public Dictionary<string, string> Replace
        {
            get => _replace;
            set {
                // Static Equals compares references here. Assigning a new dictionary with the same
                // contents still notifies, while adding or removing entries never does.
                if (Equals(Replace, value))
                    return;
                _replace = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.Replace);
            }
        }

        private List<string> _required;
        public List<string> Required
        {
            get => _required;
            set
            {
                if (Equals(Required, value))
                    return;
                _required = value;
                OnPropertyChanged(EscapeCompilerLib.PropertyChangedArgs.Required);
            }
        }

        public ConfigBase()
        {
            Replace = new Dictionary<string, string>();
            Required = new List<string>();
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // Copying to a local first keeps the null check and the call on the same delegate if a
            // handler unsubscribes in between.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler.Invoke(this, eventArgs);
            }
        }
    }
}
