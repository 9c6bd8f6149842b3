/*
 * Authorization exception that also records an IsExpired flag and a username, and carries both
 * across serialization. GetObjectData writes the two values under fixed keys, and the
 * serialization constructor reads them back under the same keys. The key strings must therefore
 * stay identical in both places.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace Common.Exception
{
    [Serializable]
    public class VersionAuthorizationException : AuthorizationException
    {
        public VersionAuthorizationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // GetBoolean and GetString throw if a key is absent, so data written without these
            // entries cannot be read by this constructor.
            this.itsIsExpired = info.GetBoolean("IsExpired");
            this.itsUsername = info.GetString("Username");
        }

        /// <summary>
        /// Leaves IsExpired false, Username null and the message at the framework default.
        /// </summary>
        public VersionAuthorizationException() {}

        public VersionAuthorizationException(BusinessError error, bool isExpired, string username) : base(error)
        {
            itsIsExpired = isExpired;
            itsUsername = username;
        }


        /// <summary>
        /// this method is for serializing the exception across the wire
        /// </summary>
        /// <param name="info">serialization information</param>
        /// <param name="context">streaming context</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("IsExpired", this.itsIsExpired);
            info.AddValue("Username", this.itsUsername);
            base.GetObjectData(info, context);
        }

        public virtual bool IsExpired { get { return itsIsExpired; } }
        public virtual string Username { get { return itsUsername; } }
        private readonly String itsUsername;
        private bool itsIsExpired;

    }
}
