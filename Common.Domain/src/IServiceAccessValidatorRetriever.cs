using Common.Framework;
namespace Common.Domain
{
    /// <summary>
    /// Gets a ServiceAccessValidator by its id.
    /// </summary>
    public interface IServiceAccessValidatorRetriever
    {
        /// <summary>
        /// The retrieved <see cref="ServiceAccessValidator"/> represents a run-time structure
        /// (as opposed to a configuration resource structure).  It means that the result must be disposed.
        /// </summary>
        ServiceAccessValidator Retrieve(IUID id);
    }
}
