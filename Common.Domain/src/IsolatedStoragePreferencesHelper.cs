/*
 * Reads and writes string key/value preferences for a named scope in isolated storage, in a file
 * named "<scope>.preferences.dat", using BinaryFormatter. The stored data names a persisted type
 * from another assembly. On reading, the binder maps that name to ReadWritePair<string>, and a
 * surrogate chain writes and reads each pair as "Key" and "Value" entries. GetPreference wraps
 * GetPreferences and returns the caller's default on any exception, while GetPreferences and
 * SetPreferences let errors through. SetPreferences replaces the whole stored list for the scope.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using Common.Framework;
using Common.IO;
using Common.Logging;
using IStream=Common.IO.IStream;

namespace Common.Domain
{
    [Serializable]
    public class IsolatedStoragePreferencesHelper
    {
        #region Static Fields
        private static ILog theLog = new LoggerManager().GetLogger(typeof(IsolatedStoragePreferencesHelper));
        #endregion
        #region Constructors

        public IsolatedStoragePreferencesHelper()
        {
            if(theLog.IsTraceEnabled) theLog.Trace("[IsolatedStoragePreferencesHelper] called");
        } 
        #endregion

        #region Methods
        #region Public
        public virtual string GetPreference(string scope, string key, string defaultValue)
        {
            try
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[GetPreference] called");
                IListWithListBehaviors<ReadWritePair<string>> preferences = GetPreferences(scope);
                // The first pair whose First equals key wins, so later duplicates are ignored. A
                // missing key gives defaultValue.
                ReadWritePair<string> item = preferences.Find(delegate(ReadWritePair<string> rwp){ return Equals(rwp.First,key);});
                return ReferenceEquals(item, null) ? defaultValue : item.Second;
            }
            catch (System.Exception e)
            {
                // Any failure, such as a scope file that cannot be opened or data that does not
                // deserialize, is logged at debug level and becomes defaultValue.
                theLog.Debug(String.Format("[GetPreference] returning default value \"{0}\" for {1}",defaultValue, key), e);
                return defaultValue;
            }
        }
        public virtual IListWithListBehaviors<ReadWritePair<string>> GetPreferences(string scope)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetPreferences] called");
            string path = String.Format("{0}.preferences.dat", scope);
            // FileMode.Open opens an existing file only, so a scope that has never been saved has
            // no file here and the caller gets the failure.
            using (IStream stream = GetIsolatedStorageFileStream(path, FileMode.Open, FileAccess.Read))
            {
                // The list is fully built before the using block disposes the stream, so returning
                // from inside it is fine.
                return GetPreferences(stream);
            }
        }
        public virtual void SetPreferences(IListWithListBehaviors<ReadWritePair<string>> preferences, string scope)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[SetPreferences] called");
            string path = String.Format("{0}.preferences.dat", scope);
            // FileMode.Create creates or truncates the file, so the stored preferences are
            // replaced, not merged.
            using (IStream stream = GetIsolatedStorageFileStream(path, FileMode.Create, FileAccess.Write))
            {
                SetPreferences(preferences, stream);
            }
        } 
        #endregion

        #region Protected
        protected virtual Type BindingType 
        { 
            // The local type that stored preference records become when they are read.
            get { return typeof (ReadWritePair<string>); } 
        }
        protected virtual IAssemblyQualifiedTypeName PersistedType
        {
            get
            {
                // The type name recorded in stored data. The binder and the surrogate both use it,
                // so changing it stops existing files from being read.
                string typeName = "MireTor.UserPreferences+PersistData";
                string assemblyName = "MireTor";
                return new WeakAssemblyQualifiedTypeName(typeName, assemblyName);
            }
        }
        protected virtual object DeserializePreference(object obj, SerializationInfo info)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[DeserializePreference] called");
            // The formatter hands the surrogate an object of the bound type, which it fills from
            // the two entries that SerializePreference writes.
            ReadWritePair<string> preference = (ReadWritePair<string>)obj;
            preference.SetFirst(info.GetString("Key"));
            preference.SetSecond(info.GetString("Value"));
            return preference;
        }
        protected virtual SerializationBinder GetBinder()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetBinder] called");
            TypeSerializationBinder binder = new TypeSerializationBinder();
            // Maps the persisted type name to ReadWritePair<string>, so deserialization produces
            // local pair objects.
            binder.AddBinding(PersistedType, BindingType);
            return binder;
        }
        protected virtual IFormatter GetFormatter()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetFormatter] called");
            IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            // Both must be set: the binder chooses the type on read, and the surrogate selector
            // controls how each pair's fields are written and read.
            formatter.Binder = GetBinder();
            formatter.SurrogateSelector = GetSurrogateSelector();
            return formatter;
        }
        protected virtual IStream GetIsolatedStorageFileStream(string path, FileMode mode, FileAccess access)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetIsolatedStorageFileStream] called");
            return new UnconstrainedIsolatedStorageFileStream("MireTor", path, mode, access);
        }
        protected virtual IListWithListBehaviors<ReadWritePair<string>> GetPreferences(IStream stream)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetPreferences] called");
            IFormatter formatter = GetFormatter();
            // The stream must hold an array of pairs, the same shape SetPreferences writes with
            // ToArray; any other root type fails this cast.
            ReadWritePair<string>[] preferences = (ReadWritePair<string>[])formatter.Deserialize(stream.Source);
            return new NormalList<ReadWritePair<string>>(preferences);
        }
        protected virtual ISerializationSurrogate GetSerializationSurrogate()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetSerializationSurrogate] called");
            return new DynamicSerializationSurrogate(PersistedType, new GenericDelegate<object, SerializationInfo>(SerializePreference), new Function<object,SerializationInfo,object>(DeserializePreference));
        }
        protected virtual ISerializationSurrogate GetSurrogate()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetSurrogate] called");
            DelegatingSerializationSurrogate surrogate = new DelegatingSerializationSurrogate();
            ISerializationSurrogate converted = GetSerializationSurrogate();
            // The delegating surrogate dispatches by type, and only ReadWritePair<string> is
            // registered with it.
            surrogate.AddSurrogate(BindingType, converted);
            return surrogate;
        }
        protected virtual SurrogateSelector GetSurrogateSelector()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetSurrogateSelector] called");
            SurrogateSelector selector = new SurrogateSelector();
            ISerializationSurrogate surrogate = GetSurrogate();
            // StreamingContextStates.All matches any context, so this surrogate applies whatever
            // StreamingContext the formatter uses.
            selector.AddSurrogate(typeof (ReadWritePair<string>), new StreamingContext(StreamingContextStates.All), surrogate);
            return selector;
        }
        protected virtual void SerializePreference(object obj, SerializationInfo info)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[SerializePreference] called");
            ReadWritePair<string> preference = (ReadWritePair<string>)obj;
            // These entry names must match the ones DeserializePreference reads.
            info.AddValue("Key", preference.First);
            info.AddValue("Value", preference.Second);
        }
        protected virtual void SetPreferences(IListWithListBehaviors<ReadWritePair<string>> preferences, IStream stream)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[SetPreferences] called");
            IFormatter formatter = GetFormatter();
            // Writes an array rather than the list object, which is the shape
            // GetPreferences(IStream) casts the result to.
            formatter.Serialize(stream.Source, preferences.ToArray());
        } 
        #endregion
        #endregion
    }
}
