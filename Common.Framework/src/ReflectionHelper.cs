/*
 * Reads and writes instance members by name, public or not, looking in the object's type and then
 * in its base types.
 */
using System;
using System.Reflection;
using Common.Logging;

namespace Common.Framework
{
	/// <summary>
	/// Sets fields and gets properties that are not public.
	/// </summary>
	public static class ReflectionHelper
	{
		private const BindingFlags theMemberFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(ReflectionHelper));

		/// <summary>
		/// Sets the named field of the target to the value.
		/// </summary>
		public static void SetField(object target, string fieldName, object value)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[SetField] called");

			for (Type type = target.GetType(); !ReferenceEquals(type, null); type = type.BaseType)
			{
				FieldInfo field = type.GetField(fieldName, theMemberFlags);
				if (ReferenceEquals(field, null)) continue;

				field.SetValue(target, value);
				return;
			}
			throw new MissingFieldException(target.GetType().FullName, fieldName);
		}

		/// <summary>
		/// Returns the value of the named property of the target.
		/// </summary>
		public static T GetProperty<T>(object target, string propertyName)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetProperty] called");

			for (Type type = target.GetType(); !ReferenceEquals(type, null); type = type.BaseType)
			{
				PropertyInfo property = type.GetProperty(propertyName, theMemberFlags);
				if (!ReferenceEquals(property, null)) return (T)property.GetValue(target, null);
			}
			throw new MissingMemberException(target.GetType().FullName, propertyName);
		}
	}
}
