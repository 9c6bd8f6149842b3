/*
 * Disposable executor contract taking command batches, with a separate high-priority entry point.
 */
using System;


namespace Common.Domain
{
    public interface IApplicationCommandExecutor : IDisposable
    {
        void Execute(params IApplicationCommand[] commands);
        void ExecuteHighPriority(params IApplicationCommand[] commands);
    }
}
