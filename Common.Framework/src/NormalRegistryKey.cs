/*
 * Wraps a RegistryKey behind IRegistryKey and turns a missing sub key or value into
 * RegistryKeyNotFoundException instead of null. GetKey returns a new wrapper that owns the sub key
 * it opened, so every wrapper obtained must be disposed, which disposes the key it holds. All
 * reads go through the protected RegistryKey property, so a subclass can override it to supply a
 * different key.
 */
using Common.Logging;
using System;
using Microsoft.Win32;

namespace Common.Framework {
  public class NormalRegistryKey : DisposableBase, IRegistryKey, IDisposable {
    private static ILog theLog = new LoggerManager().GetLogger(typeof(NormalRegistryKey));
    /// <summary>
    /// Disposed together with this wrapper in DisposeManagedResources.
    /// </summary>
    private RegistryKey itsRegistryKey;

    #region Constructor
    public NormalRegistryKey(RegistryKey registryKey) {
      if( theLog.IsTraceEnabled ) theLog.Trace("[NormalRegistryKey] called");
      itsRegistryKey = registryKey;
    }

    #endregion Constructor

    #region IRegistryKey

    public virtual string Name {
      get { return RegistryKey.Name; }
    }

    /// <summary>
    /// checks that the value at the given key node contains the expected value.
    /// </summary>
    /// <typeparam name="T">The type of value expected to be returned</typeparam>
    /// <param name="name">The name of the value associated with this key node</param>
    /// <param name="expected">The expected value</param>
    /// <exception cref="RegistryKeyNotFoundException">
    /// thrown if the attained value is not found or that the attained value is not expected
    /// </exception>
    public virtual void ExpectValue<T>(string name, T expected) {
      if( theLog.IsTraceEnabled ) theLog.Trace("[ExpectValue] called");
      // A missing value throws from GetValue, so a missing value and an unequal value both end in
      // RegistryKeyNotFoundException. A value of another type raises InvalidCastException instead.
      T value = GetValue<T>(name);
      if( !Equals(value, expected) ) {
        throw new RegistryKeyNotFoundException(this, name);
      }
    }

    /// <summary>
    /// gets the sub key of the current key with the given name
    /// </summary>
    /// <exception cref="RegistryKeyNotFoundException">thrown if the key is not found</exception>
    public virtual IRegistryKey GetKey(string name) {
      if( theLog.IsDebugEnabled ) theLog.DebugFormat("[GetKey] {0}\\{1}", RegistryKey, name);
      // The one-argument OpenSubKey opens the key read-only and returns null when the sub key does
      // not exist.
      RegistryKey key = RegistryKey.OpenSubKey(name);
      if( ReferenceEquals(key, null) ) {
        throw new RegistryKeyNotFoundException(this, name);
      }
      // The new wrapper takes ownership of the opened sub key; disposing it releases that key.
      return new NormalRegistryKey(key);
    }

    /// <summary>
    /// gets all sub key names stored in the key
    /// </summary>
    /// <returns>an arary of all the names of sub keys under the current key</returns>
    public virtual string[] GetSubKeyNames() {
      if( theLog.IsTraceEnabled ) theLog.Trace("[GetSubKeyNames] called");
      return RegistryKey.GetSubKeyNames();
    }

    /// <summary>
    /// gets the value denoted by the given name from the current key
    /// </summary>
    /// <typeparam name="T">The type of the value</typeparam>
    /// <param name="name">The name of the value to attain</param>
    /// <exception cref="RegistryKeyNotFoundException">thrown if the value is not found</exception>
    /// <exception cref="InvalidCastException">thrown if the value specified by name is not compatible with T</exception>
    /// <returns>the value with its type of T</returns>
    public virtual T GetValue<T>(string name) {
      if( theLog.IsDebugEnabled ) theLog.DebugFormat("[GetValue] {0}\\{1}", RegistryKey, name);
      object returnObject = RegistryKey.GetValue(name);
      if( ReferenceEquals(returnObject, null) ) {
        throw new RegistryKeyNotFoundException(this, name);
      }
      // This is an unboxing cast, so the stored type must match T exactly. A REG_DWORD comes back
      // as int, and asking for long throws InvalidCastException.
      return (T)returnObject;
    }

    /// <summary>
    /// gets the value denoted by the given name from the current key
    /// </summary>
    /// <typeparam name="T">The type of the value</typeparam>
    /// <param name="name">The name of the value to attain</param>
    /// <param name="defaultValue">value to be used if the value is not found</param>
    public virtual T GetValue<T>(string name, T defaultValue) {
      if( theLog.IsDebugEnabled ) theLog.DebugFormat("[GetValue] {0}\\{1}", RegistryKey, name);
      // Unlike the one-argument overload, this never throws for a missing value and returns the
      // default instead. A stored value of a different type still fails the cast.
      return (T)RegistryKey.GetValue(name, defaultValue);
    }

    public override string ToString() {
      if( theLog.IsTraceEnabled ) theLog.Trace("[ToString] called");
      return RegistryKey.ToString();
    }

    #endregion IRegistryKey

    #region Disposable Support
    protected virtual RegistryKey RegistryKey {
      get { return itsRegistryKey; }
    }

    protected override void DisposeManagedResources() {
      if( theLog.IsTraceEnabled ) theLog.Trace("[DisposeManagedResources] called");
      Disposer.Dispose(itsRegistryKey);
    }

    #endregion Disposable Support
  }
}
