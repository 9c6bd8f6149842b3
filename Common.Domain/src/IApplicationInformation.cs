/*
 * Looks up the version and GUID for a given application source component.
 */
using Common.IO;


namespace Common.Domain
{
    public interface IApplicationInformation
    {
        IVersion GetVersion(IApplicationSource component);
        GuidUID GetGuid(IApplicationSource component);
    }
}
