/*
 * Reads company, product and version metadata from an assembly: either one passed to the
 * constructor or, when none is given, the assembly of the code that called into the helper. Each
 * public getter goes through GetAssembly, which fills the assembly field once and reuses it
 * afterwards, so the first caller fixes which assembly a parameterless instance describes. A
 * missing company or product attribute yields an empty string rather than an exception.
 */
namespace Common.Framework
{
    using System;
    using System.Diagnostics;
    using System.Reflection;

    [Serializable]
    public class AssemblyHelper
    {
        #region Constructors

        public AssemblyHelper()
        {
            if (log.IsTraceEnabled)
                log.Trace("[AssemblyHelper] called");
        }

        public AssemblyHelper(Assembly assembly)
        {
            if (log.IsTraceEnabled)
                log.Trace("[AssemblyHelper(Assembly assembly)] called");
            // A null argument leaves the field unset, so GetAssembly falls back to the caller
            // lookup just as it does for the parameterless constructor.
            this.assembly = assembly;
        }

        #endregion

        #region Methods

        public virtual string GetCompany()
        {
            if (log.IsTraceEnabled)
                log.Trace("[GetProduct] called");
            Assembly assembly = GetAssembly();
            object[] customAttributes = assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
            // The as-cast gives null if the array is not typed as AssemblyCompanyAttribute[]; that
            // case and an empty array both return String.Empty.
            AssemblyCompanyAttribute[] attributes = customAttributes as AssemblyCompanyAttribute[];
            if (ReferenceEquals(attributes, null) || attributes.Length.Equals(0))
                return String.Empty;
            else
                return attributes[0].Company;
        }

        public virtual string GetProduct()
        {
            if (log.IsTraceEnabled)
                log.Trace("[GetProduct] called");
            Assembly assembly = GetAssembly();
            object[] customAttributes = assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            AssemblyProductAttribute[] attributes = customAttributes as AssemblyProductAttribute[];
            if (ReferenceEquals(attributes, null) || attributes.Length.Equals(0))
                return String.Empty;
            else 
                return attributes[0].Product;
        }

        public virtual Version GetVersion()
        {
            if (log.IsTraceEnabled)
                log.Trace("[GetVersion] called");
            Assembly assembly = GetAssembly();
            AssemblyName name = assembly.GetName();
            return name.Version;
        }

        protected virtual Assembly GetAssembly()
        {
            if (log.IsTraceEnabled)
                log.Trace("[Assembly] called");
            if (ReferenceEquals(assembly, null))
            {
                if (log.IsTraceEnabled)
                    log.Trace("[Assembly] setting assembly");
                // Frame 0 is GetAssembly itself and frame 1 is the public getter, so frame 2 is
                // whatever called GetCompany, GetProduct or GetVersion; calling GetAssembly from
                // any other depth, such as from an override, picks up a different assembly.
                StackFrame stackFrame = new StackFrame(2);
                MethodBase method = stackFrame.GetMethod();
                assembly = method.Module.Assembly;
            }
            return assembly;
        }
        #endregion

        #region Member Variables

        private Assembly assembly;
        private static Common.Logging.ILog log = new Common.Logging.LoggerManager().GetLogger(typeof(AssemblyHelper));
        #endregion
    }
}
