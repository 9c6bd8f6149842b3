/*
 * Maps assembly and type names to Type objects, using bindings registered beforehand through
 * AddBinding.
 */
using System;

namespace Common.Framework
{
	public interface ISerializationBinder
	{
		void AddBinding(IAssemblyQualifiedTypeName name, Type type);
		Type BindToType(string assemblyName, string typeName);
	}
}
