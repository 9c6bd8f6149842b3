/*
 * Read-only name, version and full name of an assembly.
 */
namespace Common.Framework
{
    public interface IAssemblyInformation
    {
        string Name { get; }

        System.Version Version { get; }

        string Fullname { get; }
    }
}
