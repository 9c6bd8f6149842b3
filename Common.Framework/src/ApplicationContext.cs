using System;
using System.Collections.Generic;
using Common.Logging;

namespace Common.Framework
{
    /// <summary>
    /// Provides asssociation of Type -> Instance for accessing global instances within a process.
    /// </summary>
    [Serializable]
    public class ApplicationContext
    {
        #region Constructors
        public ApplicationContext()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[ApplicationContext] called");
        }
        #endregion

        #region Properties
        /// <summary>
        /// Singleton instance accessor
        /// </summary>
        public static ApplicationContext Instance
        {
            // Created on first access; assigning Instance replaces the shared context for the
            // whole process.
            get { return LazyFactory.Get<ApplicationContext>(ref theInstance); }
            set { theInstance = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Indicates whether an item with the given type exists.
        /// </summary>
        /// <typeparam name="T">The type to lookup.</typeparam>
        public virtual bool ContainsItem<T>()
        {
            // Type-based overloads key on the type's full name, so they share entries with the
            // string overloads using that name.
            return this.ContainsItem(typeof(T).FullName);
        }

        /// <summary>
        /// Indicates whether an item with the given key exists.
        /// </summary>
        /// <param name="key">The type to lookup.</param>
        public virtual bool ContainsItem(Type key)
        {
            return this.ContainsItem(key.FullName);
        }

        /// <summary>
        /// Indicates whether an item with the given key exists.
        /// </summary>
        /// <param name="key">The key to search for.</param>
        public virtual bool ContainsItem(string key)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[ContainsItem] called");

            return itsItems.ContainsKey(key);
        }

        /// <summary>
        /// Returns an item of the given type.
        /// </summary>
        /// <typeparam name="T">The type to lookup.</typeparam>
        /// <returns>The item associated with given type.</returns>
        /// <exception cref="KeyNotFoundException"></exception>
        public virtual T GetItem<T>()
        {
            return this.GetItem<T>(typeof(T).FullName);
        }

        /// <summary>
        /// Returns an item of the given type.
        /// If the item doesnt exist it is created and returned.
        /// </summary>
        /// <typeparam name="T">The type to lookup.</typeparam>
        /// <returns>The item associated with given type.</returns>
        public virtual T GetItem<T>(Function<T> createFunction)
        {
            return this.GetItem<T>(typeof(T).FullName, createFunction);
        }

        /// <summary>
        /// Returns an item of the given type.
        /// </summary>
        /// <typeparam name="T">The type to lookup.</typeparam>
        /// <returns>The item associated with given type.</returns>
        /// <exception cref="KeyNotFoundException"></exception>
        public virtual T GetItem<T>(string key)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetItem] called");

            try
            {
                // Throws KeyNotFoundException for a missing key and InvalidCastException for a
                // value of another type; both are logged and rethrown.
                return (T)itsItems[key];
            }
            catch (Exception) 
            {
                theLog.ErrorFormat("[GetItem] The key was not found in the dictionary. Key name: [{0}]", key);
                throw;
            }  
        }

        /// <summary>
        /// Returns an item of the given type.
        /// If the item doesnt exist it is created and returned.
        /// </summary>
        /// <typeparam name="T">The type to lookup.</typeparam>
        /// <returns>The item associated with given type.</returns>
        public virtual T GetItem<T>(string key, Function<T> createFunction)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetItem] called");
            
            // Check and insert are not atomic, so concurrent first calls may each run
            // createFunction, and the last value set wins.
            if(!itsItems.ContainsKey(key))
                this.SetItem(key, createFunction());

            return (T)itsItems[key];
        }

        /// <summary>
        /// Removes the item with the given key from the context.
        /// </summary>
        /// <param name="key">The key of the item to be removed from the context.</param>
        /// <returns>A value indicating whether the item was successfully removed.</returns>
        public virtual bool RemoveItem(string key)
        {
            if (theLog.IsDebugEnabled) theLog.DebugFormat("[RemoveItem] called with key of: {0}", key);

            return itsItems.Remove(key);
        }

        /// <summary>
        /// Removes the item with the given value from the context.
        /// </summary>
        /// <param name="value">The value to be removed from the context.</param>
        /// <returns>A value indicating whether the item was successfully removed.</returns>
        public virtual bool RemoveItem<T>(T value)
        {
            // Removes by the static type T, not by value; any item stored under T's name is
            // removed, whether or not it equals value.
            return this.RemoveItem(typeof(T).FullName);
        }

        /// <summary>
        /// Sets the item with in the application context.
        /// </summary>
        public virtual void SetItem<T>(T value)
        {
            // The key comes from the compile-time type T, so storing through a base-type variable
            // files the item under the base type's name.
            this.SetItem(typeof(T).FullName, value);
        }

        /// <summary>
        /// Sets the item with in the application context and immediately retrieves it.
        /// </summary>
        public virtual T SetAndGet<T>(T value)
        {
            this.SetItem(typeof(T).FullName, value);

            return this.GetItem<T>();
        }
        
        /// <summary>
        /// Sets the item with in the application context.
        /// </summary>
        public virtual void SetItem<T>(string key, T value)
        {
            if (theLog.IsDebugEnabled) theLog.DebugFormat("[SetItem] called with key of: {0}", key);

            // Overwrites any existing item under the same key.
            itsItems[key] = value;
        }
        #endregion

        #region Fields
        static ILog theLog = new LoggerManager().GetLogger(typeof(ApplicationContext));

        private static ApplicationContext theInstance;

        IDictionary<string, object> itsItems = new Dictionary<string, object>();
        #endregion
    }
}
