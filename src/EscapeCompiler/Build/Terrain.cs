/*
 * Loads a terrain folder from the repository and places its files under Island.
 */
using System.IO;

namespace EscapeCompiler.Build
{
    class Terrain : FileCollection
    {
        public string Name { get; set; }
        public Terrain(string repository,Config.TerrainConfig config) : base(Path.Combine(repository,config.TerrainPath),"Island") 
        { 

        }
    }
}
