/*
 * Reads settings from another configuration file by creating a second application domain whose
 * configuration file is that path. Get passes the section and key through that domain's data
 * slots, runs a callback inside it that asks ConfigurationSettingsFactory.Instance for the value,
 * and reads the result back from a third slot. A per-instance lock serializes Get calls. Dispose
 * unloads the domain.
 */
using System;

namespace Common.Framework
{
    /// <summary>
    /// Summary description for ExternalConfigurationSettings.
    /// </summary>
    
    [Serializable]
    public class ExternalConfigurationSettings : ConfigurationSettings, IDisposable
    {
        #region constructor...

        public ExternalConfigurationSettings( string configurationFilePath )
        {
            // Starts from the current domain's setup so the new domain keeps its other settings,
            // replacing only the configuration file and base directory.
            AppDomainSetup domainSetup = System.AppDomain.CurrentDomain.SetupInformation;

            domainSetup.ConfigurationFile = configurationFilePath;
            domainSetup.ApplicationBase = System.IO.Path.GetDirectoryName( configurationFilePath );

            // A fresh Guid gives each created domain a distinct friendly name.
            itsConfigurationAppDomain = System.AppDomain.CreateDomain( Guid.NewGuid().ToString(), System.AppDomain.CurrentDomain.Evidence, domainSetup );
        }

        #endregion

        #region IConfigurationSettings interface implementation...

        public override string Get( string section, string key )
        {
            // The data slots are shared by every caller of this domain, so concurrent calls could
            // overwrite each other's section, key or result without this lock.
            lock( SyncBlock )
            {
                // set the values into the secondary AppDomain...
                ConfigurationAppDomain.SetData( "ConfigurationSection", section );
                ConfigurationAppDomain.SetData( "ConfigurationKey", key );

                // here is the cross-AppDomain call...
                try
                {
                    // The delegate runs inside the configuration domain, so CurrentDomain there is
                    // that domain and the factory reads its configuration file.
                    ConfigurationAppDomain.DoCallBack( delegate()
                    {
                        System.AppDomain.CurrentDomain.SetData( "ConfigurationSetting", ConfigurationSettingsFactory.Instance.Get( (string)ConfigurationAppDomain.GetData( "ConfigurationSection" ), (string)ConfigurationAppDomain.GetData( "ConfigurationKey" ) ) );
                    } );

                    // Gives null if the slot holds no string.
                    return ConfigurationAppDomain.GetData( "ConfigurationSetting" ) as string;
                }
                finally
                {
                    // Runs even when the callback throws.
                    ConfigurationAppDomain.SetData( "ConfigurationKey", null );
                }
            }
        }

        #endregion

        #region IDisposable interface implementation...

        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }

        #endregion

        protected virtual void Dispose( bool isDisposing )
        {
            if( isDisposing )
                DisposeManagedResources();

            DisposeUnmanagedResources();
        }

        protected virtual void DisposeManagedResources()
        {
            // Clearing the field after unloading makes a second Dispose do nothing.
            if( !object.ReferenceEquals( itsConfigurationAppDomain, null ) )
            {
                System.AppDomain.Unload( itsConfigurationAppDomain );
                itsConfigurationAppDomain = null;
            }
        }

        protected virtual void DisposeUnmanagedResources()
        {
        }

        protected virtual object SyncBlock
        {
            get
            {
                return itsSyncBlock;
            }
        }

        protected virtual System.AppDomain ConfigurationAppDomain
        {
            get
            {
                return itsConfigurationAppDomain;
            }
        }

        #region member fields...

        private System.AppDomain itsConfigurationAppDomain;

        /// <summary>
        /// Each instance locks on its own object.
        /// </summary>
        private object itsSyncBlock = new object();

        #endregion
    }
}
