/*
 * Adds no members and carries only the inherited Replace and Required settings.
 */
using System.Runtime.CompilerServices;

namespace EscapeCompiler.Config
{
    public class AddonConfig: ConfigBase
    {
    }
}
