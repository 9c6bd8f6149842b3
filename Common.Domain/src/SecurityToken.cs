/*
 * Builds and checks a text token that packs a version byte, an id and the first byte of some data,
 * each Base64-encoded behind a three-digit length field. One constructor issues a token for new
 * data. The other parses the version and id out of an existing token, rebuilds a token from the
 * given data and rejects the data if the two strings differ.
 */
using System;
using System.Text;

namespace Common.Domain
{
	[Serializable]
	public class SecurityToken : ISecurityToken
	{
		#region fields
		private byte itsVersion = (byte)0;
		private IUID itsId = new GuidUID();
		private string itsToken = null;
		#endregion fields

		public SecurityToken(byte[] data)
		{
			if (object.ReferenceEquals(data, null) || data.Length < 1)
				throw new ArgumentException("data cannot be null or empty");

			itsToken = GetToken(data);
		}

		public SecurityToken(ISecurityToken token, byte[] data)
		{
			if (object.ReferenceEquals(token, null))
				throw new ArgumentNullException("token");

			if (object.ReferenceEquals(data, null) || data.Length < 1)
				throw new ArgumentException("data cannot be null or empty");

			// Version and id must be read from the token before GetToken runs, because GetToken
			// reads them through the Version and Id properties; otherwise the rebuilt token would
			// carry version 0 and a fresh id and could not match.
			itsVersion = GetVersion(token.Token);
			itsId = GetId(token.Token);
			string checkCert = GetToken(data);

			if (!object.Equals(token.Token, checkCert))
				throw new ArgumentException("Unable to verify data using provided token.");

			itsToken = token.Token;
		}

		#region ISecurityToken Members

		public virtual string Token
		{
			get { return itsToken; }
		}

		public virtual bool IsValid()
		{
			return true;
		}

		#endregion

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(this, obj))
				return true;

			SecurityToken toCompare = obj as SecurityToken;

			if (toCompare == null)
				return false;

			// Identity rests on Id alone; the token text plays no part, and GetHashCode follows
			// the same rule.
			return object.Equals(this.Id, toCompare.Id);
		}

		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}

		#region protected members
		protected virtual byte Version
		{
			get { return itsVersion; }
		}

		protected virtual IUID Id
		{
			get { return itsId; }
		}

		protected virtual string GetToken(byte[] data)
		{
			byte[] idData = Encoding.ASCII.GetBytes(Id.ToString());

			string versionEncoded = Convert.ToBase64String(new byte[] { Version });
			string idEncoded = Convert.ToBase64String(idData);
			// Only data[0] enters the token, so arrays sharing a first byte give the same token
			// for the same version and id.
			string signatureEncoded = Convert.ToBase64String(new byte[] { data[0] });

			StringBuilder b = new StringBuilder();
			// For version 0 this writes "004AA=="; if Id.ToString() yields a 36-character Guid
			// string, its 48 Base64 characters follow "048".
			b.Append(((byte)versionEncoded.Length).ToString("000")); //fieldlength list
			b.Append(versionEncoded); //fieldlength values
			b.Append(((byte)idEncoded.Length).ToString("000"));
			b.Append(idEncoded);
			b.Append(((byte)idEncoded.Length).ToString("000"));
			b.Append(signatureEncoded);
			return b.ToString();
		}

		protected virtual byte GetVersion(string token)
		{
			return Convert.FromBase64String(token.Substring(3, GetEncodedDataLength(0, token)))[0];
		}

		protected virtual IUID GetId(string token)
		{
			// Skips the version length field and its value: with "004AA==" startIndex is 7, the id
			// length sits at 7 to 9, and the id text starts at 10.
			int startIndex = GetEncodedDataLength(0, token) + 3;
			byte[] idData = Convert.FromBase64String(token.Substring(startIndex + 3,
				GetEncodedDataLength(startIndex, token)));

			return new GuidUID(new Guid(Encoding.ASCII.GetString(idData)));
		}

		protected virtual int GetEncodedDataLength(int startIndex, string token)
		{
			return Convert.ToInt32(token.Substring(startIndex, 3));
		}
		#endregion protected members
	}
}
