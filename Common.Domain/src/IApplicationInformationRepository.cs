/*
 * Gives access to application information through an IStream returned by GetStream.
 */
using Common.IO;


namespace Common.Domain
{
    public interface IApplicationInformationRepository
    {
        IStream GetStream();
    }
}
