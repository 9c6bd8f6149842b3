/*
 * Holds fixed support contact details as static properties and combines them into an HTML snippet
 * for display. A single shared instance is obtained through LazyFactory.Get on the theInstance
 * field.
 */
using System;
using Common.Framework;

namespace Common.Domain
{
	/// <summary>
	/// This provides the support information for the current environment.
	/// </summary>
	[Serializable]
	public class SupportInformation
	{
		#region Members
		private static SupportInformation theInstance;
		#endregion Members

		#region Instance property
		/// <summary>
		/// Provides access to the instance of the class.
		/// </summary>
		public static SupportInformation Instance
		{
			get
			{
				return LazyFactory.Get<SupportInformation>(ref theInstance);
			}
		}
		#endregion Instance property
		
		/// <summary>
		/// Virtual instance property, while the contact values it formats are static.
		/// </summary>
		public virtual NonEmptyString FormattedSupportOptions
		{
			get
			{
				// Placeholder {2} appears twice, so the e-mail address is both the link target and
				// the visible text. The constant markup keeps the formatted string non-empty,
				// which satisfies NonEmptyString.
				return new NonEmptyString(string.Format(@"<b>Support Options:</b>" +
					@"<br/>Live Chat: <a href=""{0}"">Get Live Help</a>" +
					@"<br/>IM: {1}" +
					@"<br/>Email: <a href=""{2}"">{2}</a>" +
					@"<br/>Phone:{3}" +
					@"<br/><br/>*<font size=""-1"">Live Chat and Phone Support are available during regular WebICE support hours.</font>", 
					LiveChatUrl,
					SupportInstantMessageAddress,
					SupportEmailAddress,
					SupportTelephoneNumber
					));
			}
		}

		public static string SupportInstantMessageAddress
		{
			get
			{
				return "vendorsupport";
			}
		}

		public static string LiveChatUrl
		{
			get
			{
				return "https://chat.vendor.example/h/vendor";
			}
		}

		public static string SupportEmailAddress
		{
			get
			{
				return "support@vendor.example";
			}
		}

		public static string SupportTelephoneNumber
		{
			get
			{
				return "+1-555-010-0100";
			}
		}

		public static string SalesTelephoneNumber
		{
			get
			{
				return "+1-555-010-0200";
			}
		}
	}
}
