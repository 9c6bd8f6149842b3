/*
 * Represents a type name paired with an assembly name, where this class reduces the assembly part
 * to the text before the first comma by overriding the base class's GetAssemblyName. Construction
 * and all other handling are left to AssemblyQualifiedTypeName.
 */
#region usings

using System;
using System.Reflection;
using Common.Logging;
using Common.Serialization;

#endregion

#region interfaces

namespace Common.Framework
{
	#endregion

	#region classes

	[Serializable]
	public class WeakAssemblyQualifiedTypeName : AssemblyQualifiedTypeName
	{
		#region Class Data

		private static ILog theLog = new LoggerManager().GetLogger(typeof (WeakAssemblyQualifiedTypeName));

		#endregion

		#region Constructors

		public WeakAssemblyQualifiedTypeName(string typeName, string assemblyName)
			: base(typeName, assemblyName)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[WeakAssemblyQualifiedTypeName] called");
		}

		#endregion

		#region Others

		protected override string GetAssemblyName(string assemblyName)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetAssemblyName] called");

			// Example: "MyLib, Version=1.0" splits into two parts and yields "MyLib". A name with
			// no comma comes back only trimmed. A null assemblyName throws NullReferenceException
			// at Split.
			string[] values = assemblyName.Split(',');

			// Assembly names are "name,version" for weak typed assemblies; thus grab the first element, which is the name
			return values[0].Trim();
		}

		#endregion
	}
}

#endregion
