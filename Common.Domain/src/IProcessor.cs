/*
 * Handles one item of type T per Process call.
 */
namespace Common.Domain
{
    public interface IProcessor<T>
    {
        void Process(T processable);
    }
}
