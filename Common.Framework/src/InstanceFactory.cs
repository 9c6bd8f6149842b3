/*
 * Holds one static value per closed type T, set and read through Instance; it is default(T) until
 * set.
 */
using Common.Logging;

namespace Common.Framework
{
	public class InstanceFactory<T>
	{
		private static T	theInstance;

		public InstanceFactory()
		{
		}
// Properties ------------------------------------------------------------------------------------------
		public static T Instance
		{
			get { return theInstance; }
			set { theInstance = value; }
		}
	}
}
