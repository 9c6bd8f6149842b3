/*
 * Builds a "type, assembly" string once, when the object is constructed, and uses only that string
 * for equality, hashing and text output. Subclasses can change the assembly part by overriding
 * GetAssemblyName. GetAssemblyQualifiedTypeName calls it from the base constructor, so the
 * override runs before any subclass constructor body.
 */
using System;
using Common.Logging;

namespace Common.Framework
{
	[Serializable]
	public class AssemblyQualifiedTypeName	:	IAssemblyQualifiedTypeName, IEquatable<IAssemblyQualifiedTypeName>
	{
		/// <summary>
		/// One logger is shared by all instances, and every method checks IsTraceEnabled first, so
		/// no trace text is written unless tracing is on.
		/// </summary>
		private static ILog theLog = new LoggerManager().GetLogger(typeof(AssemblyQualifiedTypeName));

		private string itsTypeName;
		private string itsAssemblyName;
		private string itsValue;
		
		public AssemblyQualifiedTypeName(string typeName, string assemblyName)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[AssemblyQualifiedTypeName] called");
			this.itsTypeName = typeName;
			this.itsAssemblyName = assemblyName;
			// For example, ("Foo.Bar", "FooLib") gives the value "Foo.Bar, FooLib".
			this.itsValue = this.GetAssemblyQualifiedTypeName(typeName, assemblyName);
		}

		public virtual string AssemblyName {
			get { return this.itsAssemblyName; }
		}

		public virtual string TypeName {
			get { return this.itsTypeName; }
		}

		public virtual string Value {
			get { return this.itsValue; }
		}

		public bool Equals(IAssemblyQualifiedTypeName other)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Equals] called");
			// Only the combined Value strings are compared, so the separate type and assembly
			// parts play no part of their own; a null argument gives false.
			return !object.ReferenceEquals(null, other) && object.Equals(other.Value, this.Value);
		}
		
		public override bool Equals(object other)
		{
			// Any object that is not an IAssemblyQualifiedTypeName becomes null through the cast
			// and so compares unequal.
			return this.Equals(other as IAssemblyQualifiedTypeName);
		}
		
		public override int GetHashCode()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetHashCode] called");
			// The hash comes from the same Value that equality uses, which keeps the two
			// consistent.
			return this.Value.GetHashCode();
		}
		
		public override string ToString()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ToString] called");
			return this.Value;
		}

		/// <summary>
		/// By default the assembly name is returned unchanged.
		/// </summary>
		protected virtual string GetAssemblyName(string assemblyName)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetAssemblyName] called");
			return assemblyName;
		}

		protected virtual string GetAssemblyQualifiedTypeName(string typeName, string assemblyName)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetAssemblyQualifiedTypeName] called");
			return string.Format("{0}, {1}", typeName, this.GetAssemblyName(assemblyName));
		}
	}
}
