/*
 * Wraps a DateTime that must differ from default(DateTime). Exactly that instant throws
 * ArgumentException; any other value, even one tick later, is stored.
 */
using System;
using Common.Exception;
using Common.Framework;

namespace Common.Domain
{
	[Serializable]
	public class NonDefaultDateTime : SimpleDateTime
	{
		public NonDefaultDateTime( DateTime value ) 
		{
			if ( value.Equals ( default (DateTime) ) ) throw new ArgumentException ( "Value may not equal the default date time." );
			Value = value;
		}
	}
}
