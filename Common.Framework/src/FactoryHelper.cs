/*
 * Creates instances by reflection from a Type or a type name, with optional constructor arguments.
 * Every overload funnels into Create<T>(Type, object[]), which uses Activator and accepts both
 * public and non-public constructors. CreateOrDefault wraps the name-based path and falls back to
 * a supplied factory when any step fails.
 */
namespace Common.Framework
{
    using System;
    using System.Reflection;

    [Serializable]
    public class FactoryHelper
    {
        #region Creation

        /// <summary>
        /// Any exception, whether from an unknown type name, no matching constructor, a throwing
        /// constructor or a failed cast to T, is logged and replaced by factory(); an exception
        /// from factory itself propagates.
        /// </summary>
        public static T CreateOrDefault<T>(string type, Func<T> factory)
        {
            try
            {
                if (theLog.IsTraceEnabled)
                    theLog.Trace("[Create<T>(string type)] called");
                return Create<T>(type, null);
            }
            catch (Exception exception)
            {
                theLog.Error("[Create]", exception);
                return factory();
            }
        }

        public static T Create<T>(string type)
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("[Create<T>(string type)] called");
            return Create<T>(type, null);
        }

        public static T Create<T>(Type type)
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("[Create<T>(Type type)] called");
            return Create<T>(type, null);
        }

        public static T Create<T>(string type, object[] constructorArgs)
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("[Create<T>(string type, object[] constructorArgs)] called");
            return Create<T>(GetType(type), constructorArgs);
        }

        protected static Type GetType(string typeName)
        {
            // Type.GetType returns null rather than throwing for an unknown name, so this turns
            // that into a TypeLoadException carrying the name; types outside the calling assembly
            // and the core library need an assembly-qualified name.
            Type type = Type.GetType(typeName);
            if (ReferenceEquals(type, null))
                throw new TypeLoadException(String.Format("Could not find type or assembly: {0}", typeName));
            return type;
        }

        public static T Create<T>(Type type, object[] constructorArgs)
        {
            if (theLog.IsDebugEnabled)
            {
                theLog.DebugFormat("[Create<T>(Type type, object[] constructorArgs)] called with argument of {0}", type);
                if (!ReferenceEquals(constructorArgs, null))
                {
                    for (int i = 0; i < constructorArgs.Length; i++)
                    {
                        if (theLog.IsDebugEnabled)
                            theLog.DebugFormat("constructorArgs[{0}]: {1}", i, constructorArgs[i]);
                    }
                }
            }
            // A null constructorArgs selects the parameterless constructor; the cast throws
            // InvalidCastException if the created type is not assignable to T.
            return (T)Activator.CreateInstance(
                type, 
                BindingFlags.CreateInstance | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, 
                null, 
                constructorArgs,
                null);
        }
        private static Common.Logging.ILog theLog = new Common.Logging.LoggerManager().GetLogger(typeof(FactoryHelper));
        #endregion
    }
}
