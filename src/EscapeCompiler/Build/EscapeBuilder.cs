/*
 * Assembles one mission archive per call. It gathers the mission file, the shared code files and
 * the files of the configured terrain and mod into one ordered list. It fills placeholder tokens
 * in the files that carry them, using a dictionary built from the global replacements and
 * per-mission values, and hands the list to the packer. The constructor fixes the repository root
 * that every path is resolved against. The version, commit and hash strings set on the builder
 * before packing are copied into the replacements and the archive properties.
 */
using EscapeCompiler.Config;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace EscapeCompiler.Build
{
    public class EscapeBuilder
    {
        Config.EscapeConfig GlobalConfig { get; set; }
        Dictionary<string, Terrain> Terrains { get; set; }
        Dictionary<string, Mod> Mods { get; set; }
        string RepositoryPath { get; set; }

        CodeBase Code { get; set; }
        public string DevVersion { get; set; } = "";

        public string Commit { get; set; } = "";
        public string Sha { get; set; } = "" ;

        public EscapeBuilder(Config.EscapeConfig config,string repo)
        {
            GlobalConfig = config;
            Terrains = new Dictionary<string, Terrain>();
            Mods = new Dictionary<string, Mod>();
            RepositoryPath = repo;
            Code = new CodeBase(repo);
        }
        public static NLog.Logger log = LogManager.GetCurrentClassLogger();
        public void PackMission(Config.MissionConfig cfg,string outdir)
        {
            log.Debug("Packing {MissionName} to {Outdir}",cfg.Name,outdir);
            // Reuses a terrain already held under this name; otherwise it reads every file below
            // the terrain folder.
            Terrain island;
            if (Terrains.ContainsKey(cfg.Terrain.Name))
            {
                island = Terrains[cfg.Terrain.Name];
            }
            else
            {
                island = new Terrain(RepositoryPath, cfg.Terrain);
            }

            Mod mod;
            if (Mods.ContainsKey(cfg.Mod.Name))
            {
                mod = Mods[cfg.Mod.Name];
            }
            else
            {
                mod = new Mod(RepositoryPath, cfg.Mod);
            }

            // The mission folder is also passed as the root, so mission.sqm gets an empty virtual
            // path and lands at the archive root.
            var missionPath = Path.Combine(RepositoryPath, "Missions", cfg.SQMFile);
            var mission = new EscapeFile(missionPath,Path.Combine(missionPath,"mission.sqm"));

            var replaceDic = new Dictionary<string, string>();
            foreach(var pair in GlobalConfig.Replace)
            {
                replaceDic.Add(pair.Key, pair.Value);
            }


            // Numbered from 1, so two classes give PLAYERUNIT_1 and PLAYERUNIT_2. Add throws if
            // the global replacements already hold any of these keys.
            var counter = 1;
            foreach (var playerunit in cfg.Mod.PlayableUnitsClass)
            {
                replaceDic.Add("PLAYERUNIT_"+counter.ToString(),playerunit);
                counter++;
            }
            replaceDic.Add("PLAYERSIDE", cfg.Mod.Playerside.ToString());
            replaceDic.Add("MOD", cfg.Mod.Flavor + " " + cfg.Mod.PlayerFaction + " vs " + cfg.Mod.OpforFaction);
            replaceDic.Add("REQUIRE", "");
            replaceDic.Add("ISLANDNAME", cfg.Terrain.DisplayName);
            replaceDic.Add("RELEASE", "Development");
            // VERSION exists only if the global replacements supply it; the dev version is
            // appended after a space.
            if (replaceDic.ContainsKey("VERSION"))
            {
                replaceDic["VERSION"] += " " + this.DevVersion;
            }
            replaceDic.Add("SHA", this.Sha);
            replaceDic.Add("COMMIT", this.Commit);

            var FilesInPbo = new List<EscapeFile>() {mission };
            FilesInPbo.AddRange(Code.Files);
            FilesInPbo.AddRange(island.Files);
            FilesInPbo.AddRange(mod.Files);

            

            // Files with placeholders are swapped in place for filled copies, which keeps the
            // order the packer writes them in.
            for (int c = 0; c < FilesInPbo.Count(); c++)
            {
                var file = FilesInPbo[c];
                if (file.HasPlaceholders)
                {
                    FilesInPbo[c] = file.ReplacePlaceholder(replaceDic);
                }
            }


            // A flat list of alternating name and value strings.
            var properties = new List<string>{ "engine","arma3",
                "author","Alex Example",
                "PackedWith","Escape Dev Compiler v0.1",
                "Git SHA",Sha
            };
            // Packing errors are logged inside PackPBO and rethrown, so the success message below
            // is logged only when the archive was written.
            PBOPacker.PackPBO(Path.Combine(outdir,cfg.Name + ".pbo"), FilesInPbo, properties);
           
            log.Debug("Packing {MissionName} successfull", cfg.Name);
        }

    }

}
