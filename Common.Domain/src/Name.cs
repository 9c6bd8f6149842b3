#region Using Directives

using System;
using Common.Logging;

#endregion

namespace Common.Domain
{
    /// <summary>
    /// Represents a person's name
    /// </summary>
    [Serializable]
    public struct Name
    {
        #region Constructor and Destructor

        /// <summary>
        /// Constructor for Name
        /// </summary>
        /// <param name="firstName">is the first name of the person</param>
        /// <param name="middleName">is the middle name of the person</param>
        /// <param name="lastName">is the last name of the person</param>
        public Name(string firstName, string middleName, string lastName)
        {
            // Null names are kept as given; only MiddleName is turned into empty when read.
            itsFirstName = firstName;
            itsMiddleName = middleName;
            itsLastName = lastName;
        }
        #endregion
		
        /// <summary>
        /// First name property
        /// </summary>
        public string FirstName
        {
            get { return itsFirstName; }
        }

        /// <summary>
        /// Middle name property
        /// </summary>
        public string MiddleName
        {
            get
            {
                return itsMiddleName == null ? string.Empty : itsMiddleName;
            }
        }

        /// <summary>
        /// Last name property
        /// </summary>
        public string LastName
        {
            get { return itsLastName; }
        }

        /// <summary>
        /// This name as written as "first middle last"
        /// </summary>
        public string FullName
        {
            get
            {
                // With no middle name the result has two spaces between first and last names, for
                // example "Ann  Lee".
                return FirstName + " " + MiddleName + " " + LastName;
            }
        }

        /// <summary>
        /// This name as written as "last, first middle"
        /// </summary>
        public string LastNameFirstFullName
        {
            get
            {
                return LastName + ", " + FirstName + " " + MiddleName;
            }
        }

        /// <summary>
        /// All three parts are empty, so this name equals any other name built from empty or
        /// null-middle parts with empty first and last names.
        /// </summary>
        public static Name CreateNullName()
        {
            return new Name(String.Empty, String.Empty, String.Empty);
        }

        public static bool operator ==(Name left, Name right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(Name left, Name right)
        {
            return !left.Equals(right);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is Name)) return false;

            Name other = (Name)obj;
            return Equals(other);
        }

        public override int GetHashCode()
        {
            // A null first or last name hashes as 0, matching equality's tolerance of nulls.
            // Multiplying by 29 makes the order of the parts matter.
            int hashCode = FirstName == null ? 0 : FirstName.GetHashCode();
            hashCode = 29 * hashCode + MiddleName.GetHashCode();
            hashCode = 29 * hashCode + (LastName == null ? 0 : LastName.GetHashCode());

            return hashCode;
        }

        public bool Equals(Name name)
        {
            if (!Equals(FirstName, name.FirstName)) return false;
            // Compares the normalised middle name, so null and empty middle names are equal,
            // consistent with GetHashCode.
            if (!Equals(MiddleName, name.MiddleName)) return false;
            if (!Equals(LastName, name.LastName)) return false;
            return true;
        }

        private string itsFirstName;
        private string itsMiddleName;
        private string itsLastName;
    }
}
