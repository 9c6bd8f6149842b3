/*
 * Assembly-qualified type name split into assembly and type parts, equatable.
 */
using System;

namespace Common.Framework
{
	public interface IAssemblyQualifiedTypeName : IEquatable<IAssemblyQualifiedTypeName>
	{
		string AssemblyName { get; }
		string Value { get; }
		string TypeName { get; }
	}
}
