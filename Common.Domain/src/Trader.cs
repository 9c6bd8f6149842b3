/*
 * Identifies a trader only by a TrimmedAndUppercasedStringUID name. Every constructor converts its
 * input to that type and chains into the first one, which stores it. Equality, hashing and text
 * all defer to the stored name. All instances share one static logger for tracing.
 */
using System;

using Common.Logging;

namespace Common.Domain
{
    /// <summary>
    /// Represents a person who trades equities or commodities or other
    /// securities on an exchange.
    /// </summary>
    [Serializable]
    public class Trader : ITrader
    {
        #region Trader( trader name )

        /// <summary>
        /// Default constructor to use.
        /// </summary>
        public Trader(TrimmedAndUppercasedStringUID name)
        {
            // The IsTraceEnabled check keeps the trace call from running when tracing is off.
            if ( theLog.IsTraceEnabled )
                theLog.Trace("[Trader] called");
            // The other constructors reach this check only after building a new name object, so a
            // null here can come only from a direct call with a null name.
            if ( object.ReferenceEquals( name, null ) )
                throw new ArgumentNullException("name");
            itsName = name;
        }
        #endregion

        #region Trader( IAuthenticationCredentials )

        /// <summary>
        /// Secondary constructor.
        /// </summary>
        /// <param name="credentials"></param>
        public Trader( IAuthenticationCredentials credentials ) : this( new TrimmedAndUppercasedStringUID( credentials.UserName.ToString() ) )
        {

        }
        #endregion

        #region Trader( StringUID )

        /// <summary>
        /// Secondary constructor.
        /// </summary>
        /// <param name="name"></param>
        public Trader(StringUID name)
            : this(new TrimmedAndUppercasedStringUID(name.ToString()))
        {
        }
        #endregion

        #region Trader( trader name string )

        /// <summary>
        /// Accepts a string which will be used to initialize the trader name.
        /// </summary>
        /// <param name="name"></param>
        public Trader(string name)
            : this(new TrimmedAndUppercasedStringUID(name))
        {
        }
        #endregion

        #region Name

        /// <summary>
        /// Gets the name of this trader.
        /// </summary>
        public virtual TrimmedAndUppercasedStringUID Name
        {
            get
            {
                if (theLog.IsTraceEnabled)
                    theLog.Trace("Description getter called");
                return itsName;
            }
        }
        #endregion

        #region Equals( Trader )

        /// <summary>
        /// Used to compare this trader to another.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>
        /// True if the two traders are equivalent, false otherwise.
        /// </returns>
        public virtual bool Equals(ITrader obj)
        {
            // Null is never equal. An ITrader of any implementing type whose name is equal counts
            // as the same trader.
            if ( object.ReferenceEquals( obj, null ) )
                return false;
            return this.Name.Equals( obj.Name );
        }
        #endregion

        #region Equals( object )

        /// <summary>
        /// Determines if the specified object is equal to this instance.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Objects that are not an ITrader reach the typed overload as null and so compare
            // unequal.
            return Equals( obj as ITrader );
        }
        #endregion

        #region GetHashCode()

        /// <summary>
        /// Returns integer hashcode for this instance.
        /// </summary>
        /// <returns>
        /// An integer hashcode.
        /// </returns>
        public override int GetHashCode()
        {
            // Hashes the same name that Equals compares, so equal traders give equal hash codes.
            return this.Name.GetHashCode();
        }
        #endregion

        #region ToString()

        /// <summary>
        /// Converts this object to a string.
        /// </summary>
        /// <returns>
        /// A <c>String</c> object containing a <c>string</c>
        /// representation of this object.
        /// </returns>
        public override string ToString()
        {
            return this.Name.ToString();
        }
        #endregion

        #region class vars

        /// <summary>
        /// Static, so it is created once when the type is first used and shared by every trader.
        /// </summary>
        private static ILog theLog = new LoggerManager().GetLogger( typeof( Trader ) );

        #endregion

        #region Private stuff
        
        /// <summary>
        /// Set only by the first constructor, never null after it, and read-only afterwards through
        /// Name.
        /// </summary>
        private TrimmedAndUppercasedStringUID itsName;

        #endregion
    }
}
