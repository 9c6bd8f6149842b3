/*
 * Contract for a named, identified command that an executor runs through Execute. It raises events
 * before and after execution, and a Frozen event that carries a string.
 */
using Common.Framework;


namespace Common.Domain
{
    public interface IApplicationCommand
    {
        event GenericDelegate<IApplicationCommand> PreExecute;
        event GenericDelegate<IApplicationCommand> PostExecute;
        event GenericDelegate<IApplicationCommand, string> Frozen;
        void Execute();
        bool IsLongRunningCommand { get; }
        IDateTime CreationTime { get; }
        IDateTime ExecutionTime { get; }
        IUID ID { get; }
        TrimmedAndUppercasedString Name { get; }   
    }
}
