/*
 * Builds a serializable exception whose message joins the parent key's string form and the subkey
 * name with a backslash.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Framework
{
    /// <summary>
    /// Registry key not found exception class.
    /// </summary>
    [Serializable]
    public class RegistryKeyNotFoundException : Exception
    {
        #region Constructors

        /// <summary>
        /// The parent is formatted through its ToString, so the message shows whatever that
        /// returns.
        /// </summary>
        public RegistryKeyNotFoundException(IRegistryKey parent, string name): 
            base(string.Format("Registry key not found: {0}\\{1}", parent, name))
        {
        }

        /// <summary>
        /// RegistryKey's ToString yields the key's full name, so the message reads as a full
        /// registry path.
        /// </summary>
        public RegistryKeyNotFoundException(Microsoft.Win32.RegistryKey parent, string name):
            base(string.Format("Registry key not found: {0}\\{1}", parent, name))
        {
        }

        /// <summary>
        /// Rebuilds the exception during deserialization; only base exception state is restored.
        /// </summary>
        protected RegistryKeyNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
    }
}
