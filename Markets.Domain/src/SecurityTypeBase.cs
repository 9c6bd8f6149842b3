using System;

namespace Markets.Domain
{
	/// <summary>
	/// Base of the security types. Two security types with the same Code are equal, so a fresh
	/// instance matches the shared one.
	/// </summary>
	[Serializable]
	public abstract class SecurityTypeBase : ISecurityType
	{
		public abstract string Code { get; }

		public abstract string Description { get; }

		public virtual bool Equals(ISecurityType other)
		{
			if (ReferenceEquals(other, null)) return false;
			return Equals(Code, other.Code);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as ISecurityType);
		}

		public override int GetHashCode()
		{
			return Code.GetHashCode();
		}

		public override string ToString()
		{
			return Code;
		}
	}
}
