using System;

namespace Common.Domain
{
    /// <summary>
    /// They password portion of a network connection.
    /// </summary>
    public class Credential: ICredential
    {
        #region Construction
        
        /// <summary>
        /// Initializes a Credential instance.
        /// </summary>
        public Credential(string password)
        {
            itsPassword = password;
        }
        
        #endregion
        
        #region ICredential Members

        public string Password
        {
            get
            {
                return itsPassword;
            }
            set
            {
                itsPassword = value;
            }
        }
        #endregion

        #region Object Overrides

        /// <summary>
        /// Checks instances for equality.
        /// </summary>
        /// <param name="obj">The object to test against.</param>
        /// <returns>A value indicating whether the current instance is equal to the specified object.</returns>
        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            Credential cred = obj as Credential;
            if (cred == null)
                return false;
            return Object.Equals(itsPassword, cred.itsPassword);
        }
        
        /// <summary>
        /// Returns a hash code for the object.
        /// </summary>
        /// <returns>An integer containing the object's hash code.</returns>
        public override int GetHashCode()
        {
            return itsPassword == null ? 0 : itsPassword.GetHashCode();
        }
        
        #endregion		

        #region Private Members
       
        private string itsPassword;
        
        #endregion
    }
}
