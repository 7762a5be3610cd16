/*
 * Declares an empty public class in the EscapeCompilerLib namespace.
 */
namespace EscapeCompilerLib
{
    public class LibraryPlaceholder
    {
    }
}
