using System;
using System.IO;
using EscapeCompiler.Build;
using EscapeCompiler.Config;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace PackMissions
{
    /// <summary>
    /// Loads a build config and packs every mission it lists into the output folder.
    /// </summary>
    class Program
    {
        public static Logger log = LogManager.GetCurrentClassLogger();

        static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: PackMissions <config.json> <repository folder> <output folder>");
                return 1;
            }

            // The library's own log lines (packing, duplicate names, packing errors) go to the console.
            var logConfig = new LoggingConfiguration();
            logConfig.AddRule(LogLevel.Debug, LogLevel.Fatal, new ConsoleTarget("console"));
            LogManager.Configuration = logConfig;

            var config = EscapeLegacyConfig.LoadConfig(args[0]);
            var builder = new EscapeBuilder(config, args[1]);
            Directory.CreateDirectory(args[2]);
            foreach (var mission in config.MissionList)
            {
                log.Info("Mission {MissionName}", mission.Name);
                builder.PackMission(mission, args[2]);
            }
            return 0;
        }
    }
}
