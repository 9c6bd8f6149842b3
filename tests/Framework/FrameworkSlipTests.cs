namespace Tests.Framework
{
  using System;
  using System.Threading;
  using Common.Framework;
  using Xunit;

  /// <summary>
  /// Edge cases of Common.Framework's jobs: queues and processors that are disposed or fail, and the autumn daylight-saving change.
  /// </summary>
  public class FrameworkSlipTests
  {
    private class EndSignallingThreadFactory : BackgroundThreadFactory
    {
      public readonly ManualResetEvent Ended = new ManualResetEvent(false);

      public override IThread Create(string threadName, ThreadStart methodToCall)
      {
        return base.Create(threadName, () => { methodToCall(); Ended.Set(); });
      }
    }

    /// <summary>
    /// A disposed, empty WaitableQueue refuses Dequeue instead of recursing until the stack
    /// overflows, and a processor disposed from its own worker lets that worker end.
    /// </summary>
    [Fact]
    public void DisposedQueueStopsItsConsumers()
    {
      WaitableQueue<string> queue = new WaitableQueue<string>();
      queue.Enqueue("only");
      Assert.Equal("only", queue.Dequeue());
      queue.Dispose();
      Assert.Throws<ObjectDisposedException>(() => queue.Dequeue());

      EndSignallingThreadFactory factory = new EndSignallingThreadFactory();
      SimpleQueueProcessor<string> processor = null;
      processor = new SimpleQueueProcessor<string>("self-dispose", factory, item => processor.Dispose());
      processor.Add("stop");
      Assert.True(factory.Ended.WaitOne(5000));

      ManualResetEvent next = new ManualResetEvent(false);
      using (RetryableQueueProcessor<string> retrying = new RetryableQueueProcessor<string>("failing", new BackgroundThreadImpThatCatchesExceptionsThreadFactory(),
        item => { if (item == "bad") throw new InvalidOperationException(item); next.Set(); }, item => { },
        (item, items, workExceptions, sessionExceptions) => { throw new InvalidOperationException("given up"); }, 0))
      {
        retrying.Add("bad");
        retrying.Add("good");
        Assert.True(next.WaitOne(5000));
      }
    }

    /// <summary>Across the autumn change the daylight-saving helper counts the elapsed hours once, and adds the hour only to a time in the repeated hour.</summary>
    [Fact]
    public void DaylightSavingHelperCountsTheAutumnHourOnce()
    {
      string zone = Environment.GetEnvironmentVariable("TZ");
      Environment.SetEnvironmentVariable("TZ", "America/New_York");
      TimeZoneInfo.ClearCachedData();
      try
      {
        TimeHelper helper = new TimeHelperThatTakesDaylightSavingsConsiderationIntoCalculatedMillisecondsPassed();
        DateTime evening = new DateTime(2024, 11, 2, 22, 0, 0, DateTimeKind.Local);
        DateTime repeatedHour = new DateTime(2024, 11, 3, 1, 30, 0, DateTimeKind.Local);
        DateTime morning = new DateTime(2024, 11, 3, 3, 0, 0, DateTimeKind.Local);
        Assert.Equal((long)TimeSpan.FromHours(6).TotalMilliseconds, helper.CalculateMillisecondsPassed(evening, morning));
        // The base reads 01:30 as standard time (5,400,000); the first 01:30 was an hour earlier.
        Assert.Equal(9000000L, helper.CalculateMillisecondsPassed(repeatedHour, morning));
        // A UTC time names its instant, so the first 01:30 (05:30 UTC) to 03:00 is two and a half hours.
        Assert.Equal(9000000L, helper.CalculateMillisecondsPassed(new DateTime(2024, 11, 3, 5, 30, 0, DateTimeKind.Utc), morning));
      }
      finally
      {
        Environment.SetEnvironmentVariable("TZ", zone);
        TimeZoneInfo.ClearCachedData();
      }
    }
  }
}
