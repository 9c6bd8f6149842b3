/*
 * Decides whether a user may access a service at a given time by delegating to a per-user
 * ServiceAccessValidator. Validators come from the retriever given at construction. They are
 * cached in a thread-safe dictionary that is created on first use and shared by all calls on the
 * instance. Validate gets the validator through GetServiceAccessValidator and then asks it
 * IsAccessPermitted.
 */
using System;
using Common.Framework;
using Common.Logging;

namespace Common.Domain
{
    public class ServiceAccessManager
    {
        //--------------------------------------------------------------
        private static ILog theLog;
		//--------------------------------------------------------------

        private IServiceAccessValidatorRetriever itsRetriever;
        private ThreadSafeDictionary <IUID, ServiceAccessValidator> itsPersonalizedServiceAccessLimitDictionary;

        //--------------------------------------------------------------

        //--------
        #region constructor(s), creation method(s), and destructor
        public ServiceAccessManager ( IServiceAccessValidatorRetriever serviceAccessValidatorRetriever )
        {
            if ( theLog.IsTraceEnabled ) theLog.Trace ( "[ServiceAccessManager] called" );
            // A missing retriever fails here, not later on the first cache miss.
            if ( ReferenceEquals ( null, serviceAccessValidatorRetriever ) )
                throw new ArgumentNullException ( "serviceAccessValidatorRetriever" );
            itsRetriever = serviceAccessValidatorRetriever;
        }
        #endregion

        //--------
        #region virtual methods

        public virtual bool Validate ( IUID username, DateTime accessTime )
        {
            if ( theLog.IsTraceEnabled ) theLog.Trace ( "[ServiceAccessManager.Validate] called" );
            ServiceAccessValidator theUserLimit = GetServiceAccessValidator ( username );
            // Passes on the validator's answer unchanged.
            if ( theUserLimit.IsAccessPermitted ( username, accessTime ) ) return true;
            return false;
        }
        #endregion

        //--------
        #region protected methods

        #region properties
        protected virtual ThreadSafeDictionary < IUID, ServiceAccessValidator > PersonalizedServiceAccessLimitDictionary
        {
            get
            {
                if ( theLog.IsTraceEnabled ) theLog.Trace ( "[PersonalizedServiceAccessLimitDictionary] called" );
                // Lazy creation: CompareExchange installs the new dictionary only while the field
                // is still null, so threads that race here read back the same installed instance
                // on the next line, and a losing thread's dictionary is discarded.
                if ( ReferenceEquals ( null, itsPersonalizedServiceAccessLimitDictionary ) )
                    System.Threading.Interlocked.CompareExchange ( ref itsPersonalizedServiceAccessLimitDictionary, new ThreadSafeDictionary < IUID, ServiceAccessValidator > (), null );
                return itsPersonalizedServiceAccessLimitDictionary;
            }
        }

        protected virtual ServiceAccessValidator GetServiceAccessValidator ( IUID id )
        {
            if ( theLog.IsTraceEnabled ) theLog.Trace ( "[GetServiceAccessValidator.Validate] called" );
            // A direct hit returns the cached validator without calling the retriever.
            if( DoesKeyExistInPersonalizedServiceAccessLimitDictionary ( id ) ) return PersonalizedServiceAccessLimitDictionary[ id ];
            // On a miss, the entry is stored under a new StringUID built from id.Value's string
            // form, not under id itself, and the lambda asks the retriever for id. Whether the
            // lookup on the line above later finds that entry depends on how id and a StringUID
            // compare as dictionary keys.
            return CollectionHelper.GetValueAndSetIfNotYetExisting< IUID, ServiceAccessValidator >( new StringUID( id.Value.ToString() ), 
                PersonalizedServiceAccessLimitDictionary,
                () => ServiceAccessValidatorRetriever.Retrieve ( id ) );
        }

        protected virtual IServiceAccessValidatorRetriever ServiceAccessValidatorRetriever
        {
            get
            {
                if ( theLog.IsTraceEnabled )
                    theLog.Trace ( "[ConfigurationSettingsServiceAccessValidatorRetriever called" );
                return itsRetriever;
            }
        }

        protected virtual bool DoesKeyExistInPersonalizedServiceAccessLimitDictionary( IUID id )
        {
            if ( theLog.IsTraceEnabled )
                theLog.Trace ( "[DoesKeyExistInPersonalizedServiceAccessLimitDictionary called" );

            if ( PersonalizedServiceAccessLimitDictionary.ContainsKey ( id ) )
                return true;
            return false;
        }
        #endregion
        #endregion

        //--------------------------------------------------------------
        static ServiceAccessManager()
		{
			theLog = new LoggerManager().GetLogger( typeof( ServiceAccessManager ) );
		}
        //--------------------------------------------------------------
    }
}
