using Common.Exception;


namespace Common.Domain
{
    /// <summary>
    /// Checks its own state.
    /// </summary>
    public interface IValidator
    {
        /// <summary>
        /// If something is invalid then a <see cref="BaseException"/> is thrown.
        /// </summary>
        void Validate();
    }
}
