/*
 * Reads typed values from a SerializationInfo by name. GetValue gives null when the stored value
 * is not a T, and GetValueSafe also gives null when the lookup throws, for example on a missing
 * name.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Framework
{
	public class SerializationInfoHelper
	{
		public SerializationInfoHelper(SerializationInfo info)
		{
			itsSerializationInfo = info;
		}
		
		public virtual T GetValue<T>(String name) where T: class
		{
			return itsSerializationInfo.GetValue(name, typeof(T)) as T;
		}
		
		public virtual T GetValueSafe<T>(String name) where T:class
		{
			try
			{
				return GetValue<T>(name);
			}
			catch (Exception)
			{
				return default(T);
			}
		}
		
		SerializationInfo itsSerializationInfo;
	}
}
