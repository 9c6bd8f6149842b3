/*
 * Exposes four fixed GUID-based identifiers: a user logical resource, an external messages filter,
 * and subscribers that retrieve log files and dock info files. The values are static, so all
 * instances are interchangeable.
 */
using System;
using Common.Framework;

namespace Common.Domain
{
	[Serializable]
	public class FilterIdentifiers
	{	
		/// <summary>
		/// These GUIDs are fixed in code. Changing one changes the identifier every caller compares
		/// against, so all of them must be kept as they are.
		/// </summary>
		private static IUID theUserLogicalResourceIdentifier = new GuidUID(new Guid("9E32706E-FF1B-46b6-8AA1-F6902FBF9F8D"));
		private static IUID theExternalMessagesFilterIdentifier = new GuidUID(new Guid("BDF2B174-9526-491b-9E0B-ABF66652E4BF"));
		private static IUID theRetrieveLogFilesSubscriberIdentifier = new GuidUID(new Guid("BDC9B6CB-EB95-41e1-AD3B-88F0AD348131"));
		private static IUID theRetrieveDockInfoFilesSubscriberIdentifier = new GuidUID(new Guid("C63E94FA-9474-4741-9C9B-7EC786309EB0"));
		
		
		public virtual IUID ExternalMessagesFilterIdentifier
		{
			get
			{
				return theExternalMessagesFilterIdentifier;
			}
		}

		public virtual IUID RetrieveDockInfoFilesSubscriberIdentifier
		{
			get
			{
				return theRetrieveDockInfoFilesSubscriberIdentifier;
			}
		}

		public virtual IUID RetrieveLogFilesSubscriberIdentifier
		{
			get
			{
				return theRetrieveLogFilesSubscriberIdentifier;
			}
		}

        public virtual IUID UserLogicalResourceIdentifier
        {
            get
            {
                return theUserLogicalResourceIdentifier;
            }
        }
	}
}
