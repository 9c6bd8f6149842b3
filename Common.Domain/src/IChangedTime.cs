/*
 * Exposes a last change time and a method for updating it.
 */
using Common.Framework;


namespace Common.Domain
{
    public interface IChangedTime
    {
        DateTimeWrapper LastChangeTime { get; }
        void UpdateLastChangeTime();
    }
}
