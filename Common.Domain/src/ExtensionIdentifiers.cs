/*
 * Exposes three fixed GUID-based identifiers for the message routing slip, authentication
 * credentials and environment extensions. Each property returns the same static object, so every
 * ExtensionIdentifiers instance reports identical values.
 */
using System;
using Common.Framework;

namespace Common.Domain
{
	[Serializable]
	public class ExtensionIdentifiers
	{
		private static IUID theMessageRoutingSlip = new GuidUID(new Guid("3BA4052E-5E0C-42d3-B44A-2411FF1BDD1D"));
		private static IUID theAuthenticationCredentialsIdentifier = new GuidUID(new Guid("5B31555B-82D8-4e4a-B482-1DE251B4A97A"));
		private static IUID theEnvironmentIdentifier = new GuidUID(new Guid("FF252849-5AE4-4249-8BFF-70D3BCFC8B95"));
		

		public virtual IUID MessageRoutingSlipIdentifier
		{
			get
			{
				return theMessageRoutingSlip;
			}
		}

		public virtual IUID AuthenticationCredentialsIdentifier
		{
			get
			{
				return theAuthenticationCredentialsIdentifier;
			}
		}

		public virtual IUID EnvironmentIdentifier
		{
			get
			{
				return theEnvironmentIdentifier;
			}
		}
	}
}
