/*
 * Holds a person's structured name together with a required display name, as a value type with no
 * setters that compares by both parts. Each constructor fills both fields and then rejects a null
 * or empty display name with an ArgumentException. The name parts and the full-name forms are read
 * through the wrapped Name. Equality and hashing combine the wrapped Name with the display name,
 * and the == and != operators route to the same comparison.
 */
using System;

namespace Common.Domain
{
	[Serializable]
	public struct PersonName
	{
		#region Construction
		public PersonName(string firstName, string middleName, string lastName, string displayName)
		{
			itsName = new Name(firstName, middleName, lastName);
            itsDisplayName = displayName;
            // Validation runs only after both fields are set, because a struct constructor may not
            // call an instance method until every field has been assigned.
            ValidateDisplayName(itsDisplayName);
		}

		public PersonName(Name name, string displayName)
		{
			itsName = name;
			itsDisplayName = displayName;
            ValidateDisplayName(itsDisplayName);
		}

        /// <summary>
        /// Initializes the PersonName instance with a displayName and an empty name.
        /// </summary>
        /// <param name="displayName">String containing the name used to represent the person.</param>
		public PersonName(string displayName)
		{
			// The first, middle and last name properties read from whatever Name CreateNullName
			// returns.
			itsName = Common.Domain.Name.CreateNullName();
			itsDisplayName = displayName;
            ValidateDisplayName(itsDisplayName);
		}

        #endregion

        #region Public Interface
        public string FirstName
        {
            get
            {
                return itsName.FirstName;
            }
        }

		public string MiddleName
        {
            get
            {
                return itsName.MiddleName;
            }
        }

        public string LastName
        {
            get
            {
                return itsName.LastName;
            }
        }

        public string DisplayName
        {
            get
            {
                return itsDisplayName;
            }
        }

		public string FullName
		{
			get
			{
				return itsName.FullName;
			}
		}

		public string LastNameFirstFullName
		{
			get
			{
				return itsName.LastNameFirstFullName;
			}
		}
        #endregion

        #region Object Overrides

        public static bool operator ==(PersonName left, PersonName right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(PersonName left, PersonName right)
        {
            return !left.Equals(right);
        }

        public override bool Equals(object obj)
        {
            // Rejects null and every other type before unboxing, so the cast below cannot throw.
            if (!(obj is PersonName))
                return false;
            PersonName rhs = (PersonName) obj;
            return Equals(rhs);
        }

        public override int GetHashCode()
        {
            // The display name is checked for null because default(PersonName) skips the
            // constructors and leaves it null. For example, a Name hash of 5 and a display-name
            // hash of 2 give 5 + 29 * 2 = 63.
            return itsName.GetHashCode() + (29 * (ReferenceEquals(DisplayName, null) ? 0 : DisplayName.GetHashCode()));
        }
        #endregion


        #region IEquatable<PersonName> Members

        /// <summary>
        /// Object.Equals treats two null display names as equal, which can only happen for default
        /// instances.
        /// </summary>
        public bool Equals(PersonName personName)
        {
            //A PersonName instance cannot be null. So no need to check it here.
            return Object.Equals(itsName, personName.itsName)
                && Object.Equals(DisplayName, personName.DisplayName);
        }

        #endregion
        #region Private Members

        /// <summary>Checks if the passed argument is null and throws an exception if so.
		/// <param name="displayName">An object to check for null.</param>
		/// </summary>
		private void ValidateDisplayName(string displayName)
		{
			// Empty strings are rejected as well as null, so every constructed instance has a
			// display name of at least one character.
			if (String.IsNullOrEmpty(displayName))
                throw new ArgumentException("Cannot pass a null or empty displayName argument to the PersonName constructor.");
		}

        #endregion

        #region Data Members
        private Name itsName;
        private string itsDisplayName;
        #endregion
        
    }
}
