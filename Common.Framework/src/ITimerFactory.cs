/*
 * Builds a timer from an interval, an identifying string and the handler for Elapsed.
 */
using System;

namespace Common.Framework
{
  public interface ITimerFactory
  {
    ITimer Create(double interval, string timerID, EventHandler elapsedHandler);
  }
}
