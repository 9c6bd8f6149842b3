/*
 * Wraps a System.Threading.Thread behind IThread and forwards start, join, sleep, abort, priority
 * and state to it, logging each call. The public constructors validate the name and delegate,
 * create the thread through the overridable CreateThread, and name it with the given name plus its
 * managed thread id. The internal constructor wraps an existing thread as it is. Most members
 * reach the thread through the virtual Thread property, so a subclass can substitute the wrapped
 * thread.
 */
using Common.Logging;
using System;
using System.Threading;

namespace Common.Framework
{
  /// <summary>
  /// ThreadImp.cs
  ///  allows us to control a thread and its name
  /// </summary>
  public class ThreadImp: IThread
  {
    #region private data members...

    private static ILog theLog = new LoggerManager().GetLogger(typeof(ThreadImp));
    /// <summary>
    /// The only instance state, set once by Initialize or by the internal constructor. No member
    /// checks it for null, so a null passed to the internal constructor makes every member throw
    /// NullReferenceException.
    /// </summary>
    private Thread itsThread;

    #endregion private data members...

    #region c'tor's

    /// <summary>
    /// public c'tor with ThreadStart delegate
    /// </summary>
    public ThreadImp(string name, System.Threading.ThreadStart threadStart)
    {
      if (theLog.IsTraceEnabled) theLog.Trace("[ThreadImp(string name, ThreadStart threadStart)] called");

      // Validation runs first, so no Thread object is created for an empty name or a null
      // delegate.
      ValidateArguments(name, threadStart);
      Initialize(name, threadStart);
    }

    /// <summary>
    /// public c'tor with ParameterizedThreadStart delegate
    /// </summary>
    public ThreadImp(string name, System.Threading.ParameterizedThreadStart threadStart)
    {
      if (theLog.IsTraceEnabled) theLog.Trace("[ThreadImp(string name, ParameterizedThreadStart threadStart)] called");

      ValidateArguments(name, threadStart);
      Initialize(name, threadStart);
    }

    /// <summary>
    /// internal c'tor
    /// </summary>
    internal ThreadImp(System.Threading.Thread thread)
    {
      if (theLog.IsTraceEnabled) theLog.Trace("[ThreadImp(Thread thread)] called");

      // The thread is not validated or renamed and keeps whatever name it already had, possibly
      // none.
      itsThread = thread;
    }

    #endregion

    #region public properties...

    public virtual string Name
    {
      get
      {
        if (theLog.IsTraceEnabled) theLog.Trace("[Name] called");

        // Reads the field directly rather than the Thread property, so an override of Thread does
        // not affect Name or SafeThreadName.
        return itsThread.Name;
      }
    }

    public virtual System.Threading.ThreadPriority Priority
    {
      get
      {
        if (theLog.IsTraceEnabled) theLog.Trace("[Priority] getter called");
        return Thread.Priority;
      }

      set
      {
        if (theLog.IsTraceEnabled) theLog.Trace("[Priority] setter called");
        if (theLog.IsDebugEnabled) theLog.DebugFormat("[Priority] setter passed value: {0}", value);
        Thread.Priority = value;
      }
    }

    public virtual System.Threading.ThreadState ThreadState
    {
      get
      {
        if (theLog.IsTraceEnabled) theLog.Trace("[ThreadState] called");

        return Thread.ThreadState;
      }
    }

    #endregion public properties...

    #region IThread members...

    public virtual void Abort()
    {
      try
      {
        if (theLog.IsDebugEnabled)
          theLog.DebugFormat("[Abort] aborting {0} thread", SafeThreadName);
        // Calling Abort on the current thread raises ThreadAbortException in the caller. It is
        // caught and logged, but the runtime raises it again at the end of the catch block because
        // ResetAbort is not called.
        Thread.Abort();
      }
      catch (System.Threading.ThreadAbortException e)
      {
        if (theLog.IsInfoEnabled)
          theLog.InfoFormat("[Abort] not resetting thread-abort of {0}: {1}", SafeThreadName, e);
      }
    }

    protected virtual string SafeThreadName 
    { 
      get 
      { 
        // Example: a null or empty name gives "<unnamed>". Threads from the public constructors
        // always have a non-empty name, so only threads wrapped by the internal constructor can
        // show it.
        return false == string.IsNullOrEmpty(Name) ? Name : "<unnamed>"; 
      } 
    }

    public virtual void Join()
    {
      if (theLog.IsTraceEnabled) theLog.Trace("[Join()] called");
      if (theLog.IsDebugEnabled) theLog.DebugFormat("[Join()] called on thread with name of {0}", Name);

      // Blocks the caller until the wrapped thread ends; the timed overloads return false if it
      // has not ended within the timeout.
      Thread.Join();
    }

    public virtual bool Join(int millisecondsTimeout)
    {
      if (theLog.IsTraceEnabled) theLog.Trace("[Join(int millisecondsTimeout)] called");
      if (theLog.IsDebugEnabled) theLog.DebugFormat("[Join(int millisecondsTimeout)] called on thread with name of {0}", Name);

      return Thread.Join(millisecondsTimeout);
    }

    public virtual bool Join(System.TimeSpan timeout)
    {
      if (theLog.IsTraceEnabled) theLog.Trace("[Join(TimeSpan timeout)] called");
      if (theLog.IsDebugEnabled) theLog.DebugFormat("[Join(TimeSpan timeout)] called on thread with name of {0}", Name);

      return Thread.Join(timeout);
    }

    public virtual void Sleep(int millisecondsTimeout)
    {
      if (theLog.IsTraceEnabled) theLog.Trace("[Sleep] called");
      if (theLog.IsDebugEnabled) theLog.DebugFormat("[Sleep] {0} milliseconds", millisecondsTimeout);

      // Thread.Sleep is static, so this pauses the calling thread, not the wrapped one.
      Thread.Sleep(millisecondsTimeout);
    }

    public virtual void Start()
    {
      if (theLog.IsTraceEnabled) theLog.Trace("[Start()] called");
      if (theLog.IsDebugEnabled) theLog.DebugFormat("[Start] called on thread with name of {0}", Name);

      // Starting a thread a second time throws ThreadStateException. The overload must also match
      // the delegate kind: Start(object) on a thread built with a ThreadStart throws
      // InvalidOperationException.
      Thread.Start();
    }

    public virtual void Start(object parameter)
    {
      if (theLog.IsTraceEnabled) theLog.Trace("[Start(object parameter)] called");
      if (theLog.IsDebugEnabled) theLog.DebugFormat("[Start(object parameter)] called on thread with name of {0}", Name);

      Thread.Start(parameter);
    }

    #endregion...

    #region protected members...
    /// <summary>
    //  Thread object that we are encapsulating
    /// </summary>
    protected virtual Thread Thread
    {
      get
      {
        if (theLog.IsTraceEnabled) theLog.Trace("[Thread] called");

        // Every forwarding member goes through here except Name.
        return itsThread;
      }
    }

    protected virtual void Initialize(string name, ThreadStart threadStart)
    {
      if (theLog.IsTraceEnabled) theLog.Trace("[Initialize(string name, ThreadStart threadStart)] called");

      itsThread = CreateThread(threadStart);
      // The managed thread id is assigned when the Thread object is created, so it is available
      // before Start. For example, "Worker" with id 12 becomes "Worker 12".
      itsThread.Name = name + " " + itsThread.ManagedThreadId;
    }

    /// <summary>
    /// ParameterizedThreadStart version
    /// </summary>
    protected virtual void Initialize(string name, ParameterizedThreadStart threadStart)
    {
      if (theLog.IsTraceEnabled) theLog.Trace("[Initialize(string name, ParameterizedThreadStart threadStart)] called");

      itsThread = CreateThread(threadStart);
      itsThread.Name = name + " " + itsThread.ManagedThreadId;
    }

    protected virtual void ValidateArguments(string name, object threadStart)
    {
      if (theLog.IsTraceEnabled) theLog.Trace("[ValidateArguments] called");

      // An empty or null name is rejected, but a whitespace-only name passes.
      if (string.IsNullOrEmpty(name)) throw new ArgumentException("name cannot be null or empty");
      if (object.ReferenceEquals(threadStart, null)) throw new ArgumentNullException("threadStart");
    }
    
    /// <summary>
    /// virtual in case we would want to override it
    /// </summary>
    protected virtual System.Threading.Thread CreateThread(System.Threading.ThreadStart threadStart)
    {
      if (theLog.IsTraceEnabled) theLog.Trace("[CreateThread(ThreadStart threadStart)] called");

      // An override may build the thread differently, but it must return a non-null thread,
      // because Initialize immediately reads its id and sets its name.
      return new System.Threading.Thread(threadStart);
    }

    /// <summary>
    /// creates the thread with a ParameterizedThreadStart delegate
    /// </summary>
    protected virtual System.Threading.Thread CreateThread(System.Threading.ParameterizedThreadStart threadStart)
    {
      if (theLog.IsTraceEnabled) theLog.Trace("[CreateThread(ParameterizedThreadStart threadStart)] called");

      // Threads built this way need Start(object); the parameter reaches the delegate as its only
      // argument.
      return new System.Threading.Thread(threadStart);
    }

    #endregion protected members...
  }
}
