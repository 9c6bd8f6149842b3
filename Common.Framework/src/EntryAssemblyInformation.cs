/*
 * Reports the product name and version of an assembly, by default the process entry assembly, or
 * the executing assembly when there is no entry assembly. The name, version and assembly fields
 * are static, so every instance shares them and the last SetAssembly(assembly) call decides what
 * all instances report; only the helper belongs to each instance. Setting an assembly runs Update,
 * which builds an AssemblyHelper first and then reads the product and version through it. A
 * failure while reading either value is logged and replaced by "UNKNOWN" or an empty Version.
 */
using Common.Logging;
using System;
using System.Reflection;

namespace Common.Framework
{
  [Serializable]
  public class EntryAssemblyInformation : IAssemblyInformation
  {
    static ILog log = new LoggerManager().GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

    #region private  members...
    private static string name = null;

    private static Version version = null;

    private static Assembly assembly = null;

    /// <summary>
    /// One lock object for the whole class, shared by all instances, guarding the static fields.
    /// </summary>
    private static SynchronizationLockObject productInformationLockObject 
      = new SynchronizationLockObject(MethodInfo.GetCurrentMethod().DeclaringType.Name);

    /// <summary>
    /// Built by SetHelper during Update; the parameterless constructor returns early once the
    /// static assembly is set, so on later instances it stays unassigned.
    /// </summary>
    private AssemblyHelper helper;
    #endregion

    #region c'tors...
    public EntryAssemblyInformation()
    {
      if (log.IsTraceEnabled) log.Trace("[EntryAssemblyInformation] called");

      SetAssembly();
    }

    public EntryAssemblyInformation(Assembly assembly)
    {
      if (log.IsTraceEnabled) log.Trace("[EntryAssemblyInformation(Assembly assembly)] called");

      SetAssembly(assembly);
    }
    #endregion c'tors...

    #region public properties...
    public virtual string Fullname
    {
      get
      {
        return String.Format("{0} - {1}", name, version);
      }
    }

    public virtual string Name
    {
      get
      {
        return name;
      }
    }

    public virtual Version Version
    {
      get
      {
        return version;
      }
    }

    protected virtual AssemblyHelper Helper
    {
      get
      {
        return helper;
      }
    }
    #endregion
    
    #region protected methods
    protected virtual Assembly GetAssembly()
    {
      if (log.IsTraceEnabled) log.Trace("[GetAssembly] called");

      Assembly entryAssembly = Assembly.GetEntryAssembly();
      // GetEntryAssembly returns null when the process was not started from a managed executable,
      // for example when the code is loaded by an unmanaged host.
      if (object.ReferenceEquals(entryAssembly, null)) entryAssembly = Assembly.GetExecutingAssembly();
      return entryAssembly;
    }

    protected virtual string GetProduct()
    {
      try
      {
        if (log.IsTraceEnabled) log.Trace("[GetName] called");

        return Helper.GetProduct();
      }
      catch (Exception ex)
      {
        // The product lookup falls back to "UNKNOWN" so that construction still completes.
        log.ErrorFormat(ex, "{0}. Setting product name to UNKNOWN.", ex.Message);
        return "UNKNOWN";
      }
    }

    protected virtual Version GetVersion()
    {
      try
      {
        if (log.IsTraceEnabled) log.Trace("[GetVersion] called");

        return Helper.GetVersion();
      }
      catch (Exception ex)
      {
        log.Error(ex, ex);
        // new Version() is 0.0, which is what Version reports after a failed lookup.
        return new Version();
      }
    }

    protected virtual void SetAssembly()
    {
      if (log.IsTraceEnabled) log.Trace("[SetAssembly] called");

      // Don't bother with lock if its been set already...
      if (false == ReferenceEquals(assembly, null)) return;

      // Okay, we're going to get used and not set? Lock and set..
      using (new SynchronizationLock(productInformationLockObject))
      {
        // Checked again inside the lock because another thread may have set the assembly between
        // the first check and taking the lock.
        if (ReferenceEquals(assembly, null))
          SetAssembly(GetAssembly());
      }
    }

    protected virtual void SetAssembly(Assembly assembly)
    {
      if (log.IsTraceEnabled) log.Trace("[SetAssembly(Assembly assembly)] called");

      // A null assembly is rejected before the lock, so the shared state is left untouched.
      if (object.ReferenceEquals(assembly, null)) throw new ArgumentNullException("assembly");

      using (new SynchronizationLock(productInformationLockObject))
      {
        // Assigns the static field, which changes what every existing instance reports.
        EntryAssemblyInformation.assembly = assembly;
        Update();
      }
    }

    protected virtual void SetHelper()
    {
      if (log.IsTraceEnabled) log.Trace("[SetHelper] called");

      using (new SynchronizationLock(productInformationLockObject))
      {
        // Built from the static assembly, so it must run after that field is assigned.
        helper = new AssemblyHelper(assembly);
      }
    }

    protected virtual void SetName()
    {
      if (log.IsTraceEnabled) log.Trace("[SetName] called");

      using (new SynchronizationLock(productInformationLockObject))
      {
        name = GetProduct();

        if (log.IsDebugEnabled) log.DebugFormat("[SetName] {0}", name);
      }
    }

    protected virtual void SetVersion()
    {
     if (log.IsTraceEnabled) log.Trace("[SetVersion] called");
     
     using (new SynchronizationLock(productInformationLockObject))
      {
        version = GetVersion();
      }
    }
    #endregion

    #region update methods...
    protected virtual void Update()
    {
      if (log.IsTraceEnabled) log.Trace("[UpdateState] called");

      // The order matters: SetName and SetVersion read through Helper, which SetHelper must create
      // first.
      SetHelper();
      SetName();
      SetVersion();
    }
    #endregion update methods...
  }
}
