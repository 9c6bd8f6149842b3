/*
 * Disposable timer that raises Elapsed, with a settable Interval and Enabled flag plus Start and
 * Stop.
 */
using System;

namespace Common.Framework
{
  public interface ITimer : IDisposable
  {
    bool Enabled { get; set; }
    double Interval { get; set; }
    event EventHandler Elapsed;

    void Start();
    void Stop();
  }
}
