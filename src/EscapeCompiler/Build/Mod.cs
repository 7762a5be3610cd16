/*
 * Loads a mod folder from the repository and places its files under Units.
 */
using System.IO;

namespace EscapeCompiler.Build
{
    class Mod : FileCollection
    {
        public string Name { get; set; }
        public Mod(string repository,Config.ModConfig config) : base(Path.Combine(repository, config.Modpath),"Units")
        {

        }
    }
}
