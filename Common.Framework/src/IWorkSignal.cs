/*
 * Disposable signal that can be set, cleared and awaited, optionally with a timeout in
 * milliseconds.
 */
using System;

namespace Common.Framework
{
  public interface IWorkSignal : IDisposable
  {
    bool Signal();
    bool Unsignal();
    bool WaitForSignal();
    bool WaitForSignal(int timeoutInMilliseconds);
  }
}
