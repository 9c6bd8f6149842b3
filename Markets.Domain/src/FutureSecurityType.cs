/*
 * The futures security type, with code "Fut" and a shared instance held in a static field. The
 * implicit public constructor still allows other instances.
 */
#region Using Directives
using System;
#endregion

namespace Markets.Domain
{
    [Serializable]
	public class FutureSecurityType : SecurityTypeBase
	{
	    private static FutureSecurityType theInstance = new FutureSecurityType();

        #region Public Members

        public override string Code
        {
            get { return "Fut"; }
        }

        public override string Description
        {
            get { return "Future"; }
        }

		public static FutureSecurityType Instance
		{
			get { return theInstance; }
		}
		#endregion
	}
}
