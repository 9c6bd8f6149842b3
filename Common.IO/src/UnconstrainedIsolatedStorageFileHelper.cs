using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Security.Policy;
using Common.Framework;
using Common.Logging;

namespace Common.IO
{
    /// <summary>
    /// An isolated storage file helper that provides unconstrained access it.
    /// </summary>
    public class UnconstrainedIsolatedStorageFileHelper
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private static ILog theLog = new LoggerManager().GetLogger(typeof(UnconstrainedIsolatedStorageFileHelper));

        /// <summary>
        /// Gets the isolated storage file for the passed scope.
        /// </summary>
        /// <param name="scope">The scope.</param>
        /// <returns>The isolated storage file.</returns>
        public static IsolatedStorageFile GetIsolatedStorageFile(String scope)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[GetIsolatedStorageFile] called");
            }

            // Only stores in user scope are enumerated, so machine-scoped stores are never
            // matched.
            var enumerator = IsolatedStorageFile.GetEnumerator(IsolatedStorageScope.User);

            while (enumerator.MoveNext())
            {
                var current = (IsolatedStorageFile)enumerator.Current;

                // The first store whose assembly name matches wins; later stores with the same
                // name are ignored.
                if (ScopeEquals(current, scope))
                {
                    return current;
                }
            }
            
            // Reaching the end of the enumeration without a match means no user store exists for
            // this name.
            throw new FileNotFoundException(String.Format("{0} not found", scope));
        }

        /// <summary>
        /// Determines whether the passed isolated storage file's assembly identity name equals the passed  scope.
        /// </summary>
        /// <param name="isolatedStorageFile">The isolated storage file.</param>
        /// <param name="scope">The scope.</param>
        /// <returns>
        /// 	<c>true</c> if the name of the isolated storage file's assembly equals the passed scope; <c>false</c> otherwise.
        /// </returns>
        protected static bool ScopeEquals(IsolatedStorageFile isolatedStorageFile, String scope)
        {
            if (ReferenceEquals(isolatedStorageFile, null))
            {
                return false;
            }
               
            // Stores whose assembly identity is not a strong name, for example ones identified by
            // URL, never match.
            StrongName strongName = isolatedStorageFile.AssemblyIdentity as StrongName;  // This is FULLTRUST only.

            // Equals compares with ordinal, case-sensitive string equality, so the scope must
            // match the assembly name exactly.
            return !(ReferenceEquals(strongName, null)) && Equals(strongName.Name, scope);
        }
    }
}
