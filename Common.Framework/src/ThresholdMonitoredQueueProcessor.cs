/*
 * Extends SimpleQueueProcessor so that each Add first compares the queue's current count with a
 * threshold. It logs one warning when the count first reaches the threshold and one when it is
 * later found back below it. The result of each check is stored in itsThresholdWasExceeded so the
 * next Add can tell whether the state changed. Because checks happen only inside Add, a queue that
 * drains below the threshold is not reported until another item is added.
 */
using System;
using Common.Logging;

namespace Common.Framework {
  /// <summary>
  /// Common processing of an queue items allowed to occur on a seperate thread
  /// This queue allows for monitoring of when the queue size has exceeded certain thresholds and
  /// compensation when those threshold have been fall below it.  Since the thresholds are monitored
  /// with respect to incorporation into this queue then the sizes of the queue will reflect the
  /// thresholds sizes.
  /// </summary>
  public class ThresholdMonitoredQueueProcessor<TypeToProcess> : SimpleQueueProcessor<TypeToProcess> where TypeToProcess : class {
    /// <summary>
    /// since during the add function the thread processing the elements may take some
    /// time compared to the rate in which the queue is adding the elements then the amount
    /// in which the queue is exceeded cannot be determined where as when the exceeded
    /// value has returned to acceptable levels can easily be determined.
    /// </summary>
    public ThresholdMonitoredQueueProcessor(string threadName, IThreadFactory threadFactory, GenericEventHandler<TypeToProcess> workDelegate, int threshold) : base(threadName, threadFactory, workDelegate) {
      if( theLog.IsDebugEnabled ) theLog.DebugFormat("[ThresholdMonitoredQueueProcessor] Threshold: {0}", threshold);
      itsThreshold = threshold;
    }
    public override void Add(TypeToProcess obj) {
      if( theLog.IsTraceEnabled ) theLog.Trace("[Add] called");
      // The check sees the count before this item is enqueued. With a threshold of 3 and 3 items
      // waiting, the warning is logged on this call and the fourth item is then queued.
      ProcessQueueThreshold(itsThreshold, itsThresholdWasExceeded);
      base.Add(obj);
    }
    protected virtual void CompensateQueueThreshold(int threshold, bool thresholdWasExceeded) {
      if( theLog.IsTraceEnabled ) theLog.Trace("[CompensateQueueThreshold] called");
      // Logs only on a change: the previous Add saw the queue at or above the threshold, and it is
      // now below.
      if( !thresholdWasExceeded ) return;
      if( IsThresholdExceeded(threshold) ) return;
      string message = "[ProcessQueueThreshold] Number of items ({0}) in {1} has returned below the threshold of {2}.";
      theLog.WarnFormat(message, ProcessingQueue.Count, ThreadName, threshold);
    }

    protected virtual bool IsThresholdExceeded(int threshold) {
      if( theLog.IsTraceEnabled ) theLog.Trace("[IsThresholdExceeded] called");
      // Reaching the threshold counts as exceeding it, so a threshold of 0 warns once on the first
      // Add and never again.
      return ProcessingQueue.Count >= threshold;
    }

    protected virtual void MonitorQueueThreshold(int threshold, bool thresholdWasExceeded) {
      if( theLog.IsTraceEnabled ) theLog.Trace("[MonitorQueueThreshold] called");
      if( thresholdWasExceeded ) return;
      if( !IsThresholdExceeded(threshold) ) return;
      string message = "[ProcessQueueThreshold] Number of items ({0}) in {1} has exceeded the threshold of {2}.";
      theLog.WarnFormat(message, ProcessingQueue.Count, ThreadName, threshold);
    }

    protected virtual void ProcessQueueThreshold(int threshold, bool thresholdWasExceeded) {
      if( theLog.IsTraceEnabled ) theLog.Trace("[ProcessQueueThreshold] called");
      // Monitor and Compensate both receive the previous state as a parameter, so at most one of
      // them logs. Update must run last because it overwrites that stored state with the current
      // one.
      MonitorQueueThreshold(threshold, thresholdWasExceeded);
      CompensateQueueThreshold(threshold, thresholdWasExceeded);
      UpdateQueueThreshold(threshold);
    }

    protected virtual void UpdateQueueThreshold(int threshold) {
      if( theLog.IsTraceEnabled ) theLog.Trace("[UpdateQueueThreshold] called");
      itsThresholdWasExceeded = ProcessingQueue.Count >= threshold;
    }

    private static ILog theLog = new LoggerManager().GetLogger(typeof(ThresholdMonitoredQueueProcessor<>));

    private int itsThreshold;
    /// <summary>
    /// True when the count seen at the previous Add was at or above the threshold; it starts false.
    /// </summary>
    private bool itsThresholdWasExceeded;
  }
}
