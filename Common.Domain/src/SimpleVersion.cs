/*
 * Wraps a System.Version as an IVersion value whose ordering, equality and hashing all come from
 * Value. Because of this, any two IVersion instances holding the same four components can stand in
 * for each other as keys and in sorts. The constructors are the only writers of the wrapped
 * Version. MinVersion and MaxVersion build a fresh instance from a version string on each access,
 * so they match other versions by value, never by reference.
 */
using System;

namespace Common.Domain
{
    /// <summary>
    /// Represents a version number made up of major, minor, build and
    /// revision components.
    /// </summary>
    [Serializable]
    public class SimpleVersion : IVersion
    {
        #region SimpleVersion( IString )

        /// <summary>
        /// Initializes a new instance of the SimpleVersion class from
        /// the specified version string.
        /// </summary>
        public SimpleVersion(IString version)
        {
            // Input that NullString.IsNull rejects fails here with ArgumentException. Anything
            // else goes to the System.Version parser, which needs two to four dot-separated
            // non-negative integers: "1.2" parses with build and revision undefined, while "1"
            // throws.
            if (NullString.IsNull(version))
                throw new ArgumentException("version cannot be null or empty");
            itsValue = new Version(version.Value);
        }
        #endregion

        #region SimpleVersion( Version )

        /// <summary>
        /// Initializes a new instance of the SimpleVersion class, with
        /// the specified value.
        /// </summary>
        public SimpleVersion( Version version )
        {
            itsValue = version;
        }
        #endregion

        #region SimpleVersion()

        /// <summary>
        /// Initializes a new instance of the SimpleVersion class.
        /// </summary>
        public SimpleVersion()
        {
            itsValue = new Version();
        }
        #endregion

        #region MaxVersion

        /// <summary>
        /// Returns a version that is considered the 'maximum' version.
        /// For now that simply means that it uses int.MaxValue, but it
        /// could signify things like unknown, or indeterminate, or from
        /// the future, etc.
        /// </summary>
        public static SimpleVersion MaxVersion
        {
            get
            {
                // Puts int.MaxValue in all four components, the highest value each System.Version
                // component can hold, so every other version compares at most equal to this one.
                return new SimpleVersion( new StringFactory().Create( string.Format( "{0}.{0}.{0}.{0}", int.MaxValue ) ) );
            }
        }
        #endregion

        #region MinVersion

        /// <summary>
        /// Returns a version that is considered the 'minimum' version.
        /// For now that simply means that it uses 0, but it could
        /// signify things different things.
        /// </summary>
        public static SimpleVersion MinVersion
        {
            get
            {
                return new SimpleVersion( new StringFactory().Create( "0.0.0.0" ) );
            }
        }
        #endregion

        #region Value

        /// <summary>
        /// Gets the value of the version.
        /// </summary>
        public virtual Version Value
        {
            get
            {
                return itsValue;
            }
        }
        #endregion

        #region ToString()

        /// <summary>
        /// Returns a string representation of the value, which
        /// has the major, minor, build and revision components
        /// included.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return this.Value.ToString();
        }
        #endregion

        #region ToString( components to display )

        /// <summary>
        /// Returns a representation of the version using the specified
        /// number of components.
        /// </summary>
        /// <param name="componentsToInclude"></param>
        /// <returns></returns>
        public virtual string ToString( int componentsToInclude )
        {
            // Version.ToString(int) throws ArgumentException when the count is below 0, above 4 or
            // above the number of defined components. For example, a version parsed from "1.2"
            // accepts only 0 to 2.
            return this.Value.ToString( componentsToInclude );
        }
        #endregion

        #region CompareTo( object )

        /// <summary>
        /// CompareTo service.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public virtual int CompareTo( object value )
        {
            // The as cast turns any argument that is not an IVersion into null before it reaches
            // the typed overload.
            return this.CompareTo( value as IVersion );
        }
        #endregion

        #region CompareTo( IVersion )

        /// <summary>
        /// CompareTo service.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public virtual int CompareTo( IVersion other )
        {
            return object.ReferenceEquals( other, null ) ? 1 : this.Value.CompareTo( other.Value );
        }
        #endregion

        #region Equals( IVersion )

        /// <summary>
        /// Equals service.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public virtual bool Equals( IVersion other )
        {
            // A null argument is unequal. Otherwise only the wrapped Version values count, so
            // another IVersion type with the same components is equal.
            return !object.ReferenceEquals( other, null ) && this.Value.Equals( other.Value );
        }
        #endregion

        #region Equals( object )

        /// <summary>
        /// Equals service.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public override bool Equals( object value )
        {
            return this.Equals( value as IVersion );
        }
        #endregion

        #region GetHashCode()

        public override int GetHashCode()
        {
            // Hashes the same Value that Equals compares, so equal versions give equal hash codes.
            return this.Value.GetHashCode();
        }
        #endregion

        /// <summary>
        /// Assigned only in the constructors and exposed read-only through Value, so a version
        /// keeps its value after construction.
        /// </summary>
        private Version itsValue;
    }
}
