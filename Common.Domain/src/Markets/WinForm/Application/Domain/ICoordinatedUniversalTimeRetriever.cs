/*
 * Supplies the current time in Coordinated Universal Time to callers.
 */
using System;

namespace Markets.WinForm.Application.Domain
{
    public interface ICoordinatedUniversalTimeRetriever
    {
        DateTime CoordinatedUniversalTime { get; }
    }
}
