/*
 * Contract for user-facing error text: the combined text block and its separate entries.
 */
namespace Common.Exception
{
    public interface IDisplayableError
    {
        #region Properties

        string Error { get; }
        string[] Errors { get; }

        #endregion
    }
}
