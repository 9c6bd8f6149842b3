namespace Tests.Framework
{
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.IO;
  using System.Linq;
  using System.Text;
  using System.Threading;
  using Common.Framework;
  using Xunit;

  /// <summary>
  /// One test a job of Common.Framework, through its own classes.
  /// </summary>
  public class FrameworkTests
  {
    /// <summary>A SimpleQueueProcessor hands every added item, in order, to its delegate on a background thread.</summary>
    [Fact]
    public void QueueProcessorWorksThroughAddedItemsInOrderOnItsOwnThread()
    {
      List<string> done = new List<string>();
      int callerThread = Thread.CurrentThread.ManagedThreadId;
      int workerThread = callerThread;
      CountdownEvent countdown = new CountdownEvent(3);
      using (SimpleQueueProcessor<string> processor = new SimpleQueueProcessor<string>("in order", new BackgroundThreadFactory(),
        item => { done.Add(item); workerThread = Thread.CurrentThread.ManagedThreadId; countdown.Signal(); }))
      {
        processor.Add("a");
        processor.Add("b");
        processor.Add("c");
        Assert.True(countdown.Wait(5000));
      }
      Assert.Equal(new[] { "a", "b", "c" }, done);
      Assert.NotEqual(callerThread, workerThread);
    }

    /// <summary>A SynchronizationLock keeps another thread out until it is disposed.</summary>
    [Fact]
    public void SynchronizationLockKeepsOtherThreadsOutUntilDisposed()
    {
      SynchronizationLockObject lockObject = new SynchronizationLockObject("lock");
      ManualResetEvent entered = new ManualResetEvent(false);
      Thread other = new Thread(() => { using (new SynchronizationLock(lockObject)) entered.Set(); });
      using (new SynchronizationLock(lockObject))
      {
        other.Start();
        Assert.False(entered.WaitOne(300));
      }
      Assert.True(entered.WaitOne(5000));
    }

    /// <summary>The Timer raises Elapsed, and the JobScheduler runs its job again on each interval.</summary>
    [Fact]
    public void TimerElapsesAndJobSchedulerRunsTheJobRepeatedly()
    {
      ManualResetEvent elapsed = new ManualResetEvent(false);
      using (Common.Framework.Timer timer = new Common.Framework.Timer(50, "timer", (sender, e) => elapsed.Set()))
      {
        timer.Start();
        Assert.True(elapsed.WaitOne(5000));
      }

      // The first run is immediate, the second comes from the schedule.
      CountdownEvent runs = new CountdownEvent(2);
      JobScheduler scheduler = new JobScheduler("scheduler", new IntervalScheduleGenerator(false, TimeSpan.FromMilliseconds(200)),
        new DirectInvocationStrategy(), () => { if (runs.CurrentCount > 0) runs.Signal(); }, true);
      scheduler.Start();
      Assert.Equal(1, runs.CurrentCount);
      Assert.True(runs.Wait(5000));
      // Each run reschedules the next after it returns, so the scheduler is disposed between runs.
      Thread.Sleep(50);
      scheduler.Dispose();
    }

    /// <summary>Settings come from the .config; an override set in memory is read back, and the file's values still read.</summary>
    [Fact]
    public void OverridableSettingsReadTheFileAndTheirOverrides()
    {
      OverridableConfigurationSettings settings = new OverridableConfigurationSettings();
      string manager = settings.Get("Common.Logging.LoggerManager");
      Assert.StartsWith("Common.Logging.Log4Net.LoggerManager", manager);

      settings.Set("Tests.Framework.Override", "overridden");
      Assert.Equal("overridden", settings.Get("Tests.Framework.Override"));
      Assert.Equal(manager, settings.Get("Common.Logging.LoggerManager"));
      Assert.Null(new OverridableConfigurationSettings().Get("Tests.Framework.Override"));
    }

    /// <summary>CompressedFileRepository keeps files compressed and hands back each path with its text.</summary>
    [Fact]
    public void CompressedFileRepositoryGivesBackEachFileWithItsText()
    {
      string folder = Path.Combine(Path.GetTempPath(), "repository-" + Guid.NewGuid());
      Directory.CreateDirectory(folder);
      try
      {
        File.WriteAllText(Path.Combine(folder, "a.txt"), "first");
        File.WriteAllText(Path.Combine(folder, "b.txt"), new string('x', 5000));
        File.WriteAllText(Path.Combine(folder, "c.log"), "not matched");

        NamedObject<string>[] files = new CompressedFileRepository(folder, "*.txt").OrderBy(f => f.Name).ToArray();

        Assert.Equal(2, files.Length);
        Assert.Equal(Path.Combine(folder, "a.txt"), files[0].Name);
        Assert.Equal("first", files[0].Value);
        Assert.Equal(5000, files[1].Value.Length);
      }
      finally
      {
        Directory.Delete(folder, true);
      }
    }

    /// <summary>A zone's display name gives the zone from the built-in table, without the OS's zone ids.</summary>
    [Fact]
    public void TimeZoneFactoryFindsZonesByDisplayAndStandardName()
    {
      TimeZoneImp alaska = new TimeZoneFactory().CreateFromDisplayName(" (utc-09:00) alaska ");
      Assert.Equal(TimeSpan.FromHours(-9), alaska.BaseUtcOffset);
      Assert.Equal(alaska, new TimeZoneFactory().CreateFromStandardName(alaska.StandardName));
    }

    /// <summary>RetrieverCache calls its retriever again only when the strategy asks for a refresh.</summary>
    [Fact]
    public void RetrieverCacheRetrievesAgainOnlyWhenTheStrategySaysSo()
    {
      int calls = 0;
      DirectlySetCacheStrategy<string> strategy = new DirectlySetCacheStrategy<string>();
      RetrieverCache<string, string> cache = new RetrieverCache<string, string>(strategy, key => key + ++calls);

      Assert.Equal("k1", cache.RetrieveValue("k"));
      Assert.Equal("k1", cache.RetrieveValue("k"));
      strategy.SetShouldRefresh(true);
      Assert.Equal("k2", cache.RetrieveValue("k"));
    }

    /// <summary>ReplacementManager hands "code:key" to the strategy with that code.</summary>
    [Fact]
    public void ReplacementManagerReplacesThroughTheStrategyNamedByTheCode()
    {
      ReplacementManager manager = new ReplacementManager(new IReplacementStrategy[]
        { new ReplaceUsingDictionary(new Dictionary<string, string> { { "desk", "Energy" } }) });

      Assert.Equal("Energy", manager.Replace("mapper:desk"));
      Assert.Equal(string.Empty, manager.Replace("mapper:unknown"));
      Assert.Throws<UnrecognizedCodeException>(() => manager.Replace("other:desk"));
    }

    /// <summary>Collection and string helpers, including IsEmpty for arrays and sets and a full-length SHA-1.</summary>
    [Fact]
    public void CollectionAndStringHelpersAnswer()
    {
      Assert.True(CollectionHelper.IsEmpty(new string[0]));
      Assert.False(CollectionHelper.IsEmpty(new[] { "a" }));
      Assert.True(CollectionHelper.IsEmpty(new HashSet<int>()));
      Assert.Equal("items:" + Environment.NewLine + "1" + Environment.NewLine, new[] { 1 }.GetStringFromItemsInEnumerable("items"));

      // SHA-1 of "abc" has bytes below 0x10, which need their leading zero.
      Assert.Equal("A9993E364706816ABA3E25717850C26C9CD0D89D", HashCode.Generate(new MemoryStream(Encoding.ASCII.GetBytes("abc"))));
    }

    /// <summary>RetryInvocationStrategy tries again after a failure; SafeRaise logs and swallows what a method throws.</summary>
    [Fact]
    public void RetryStrategyRetriesAndSafeRaiseSwallowsFailures()
    {
      int attempts = 0;
      new RetryInvocationStrategy(3, 0).Invoke(() => { if (++attempts < 3) throw new InvalidOperationException(); });
      Assert.Equal(3, attempts);

      bool raised = false;
      DelegateHelper.SafeRaise<bool>(new Action<bool>(value => { raised = value; throw new InvalidOperationException(); }), true);
      Assert.True(raised);
    }

    private class TypedOrders : DataSet
    {
      public DataTable tableOrders;
    }

    /// <summary>The replacing merger moves a filled source table into the target, typed field included.</summary>
    [Fact]
    public void DataSetMergerReplacesTheTargetTableAndItsTypedField()
    {
      TypedOrders target = new TypedOrders();
      target.tableOrders = target.Tables.Add("Orders");
      target.tableOrders.Columns.Add("Id", typeof(int));
      DataSet source = new DataSet();
      DataTable orders = source.Tables.Add("Orders");
      orders.Columns.Add("Id", typeof(int));
      orders.Rows.Add(7);

      new DataSetMergerThatReplacesTargetTableWithSourceTable(new DataSetImp(source), new DataSetImp(target)).Merge();

      Assert.Same(orders, target.Tables["Orders"]);
      Assert.Same(orders, target.tableOrders);
      Assert.Empty(source.Tables);
    }

    /// <summary>NormalApplication starts a program and hands back its process.</summary>
    [Fact]
    public void NormalApplicationStartsAProcessThatCanBeWaitedOn()
    {
      if (Path.DirectorySeparatorChar == '\\') return;
      using (IProcess process = new NormalApplication("/bin/sh").Start("-c", "\"exit 3\""))
      {
        Assert.True(process.WaitForExit(10000));
        Assert.Equal(3, process.ExitCode);
      }
    }
  }
}
