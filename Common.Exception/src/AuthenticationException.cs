/*
 * Base of the authentication failure types. It stores a subject next to the standard message and
 * prefixes that subject to ToString. None of its family matches a shared handler rule, so the
 * active handler's unhandled-exception rendering decides what the user sees.
 */
namespace Common.Exception
{
	using System;
	using System.Runtime.Serialization;



	/// <summary>
    /// An AuthenticationException is an exception that occurs due to an undesired authentication result.
	/// </summary>
	[Serializable]
	public class AuthenticationException: System.Exception
	{

	    #region Constructors


		/// <summary>
		/// The single argument is the subject, not the message, so Message stays at the framework
		/// default.
		/// </summary>
		public AuthenticationException(string subject): base()
		{
			itsSubject = subject;
		}

        public AuthenticationException(string message, string subject): base(message)
        {
		    itsSubject = subject;
        }

        public AuthenticationException(string message, string subject, System.Exception innerException) : base(message, innerException) 
        {
            itsSubject = subject;
        }

        public AuthenticationException(SerializationInfo info, StreamingContext context) : 
            base(info, context)
        {
            itsSubject = info.GetString("Subject");
        }
		#endregion

		#region Properties


	    public virtual string Subject { get { return itsSubject; } }

	    #endregion 

		#region method overrides and definitions

        public override string ToString() 
        {
            // For subject "S" the text starts with "Subject: S; ", followed by the standard
            // exception text with its type, message and stack trace.
            return string.Format("Subject: {0}; {1}", Subject, base.ToString());
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Subject", itsSubject);
        }


        #endregion

		#region Data members

		private string itsSubject;

		#endregion


	}
}
