/*
 * Looks up X.509 certificates in one certificate store, which is opened read-only when the
 * repository is built and stays open until disposal. Both public lookups go through Find. Find
 * searches the store's collection, logs what it saw, throws CertificateNotFoundException when
 * nothing valid matches and otherwise returns the first match. FindBySubjectName first cuts a
 * distinguished name down to its CN value. Disposal closes the store and nulls the reference, so
 * lookups belong before Dispose.
 */
namespace Common.Cryptography
{
	// CLR Namespaces
	using System;
	using System.Security.Cryptography.X509Certificates;

	// Company Extended Classes
	using Common.Framework;
    using Common.Logging;

    public class CertificateRepository : DisposableBase, ICertificateRepository
    {
        private static ILog theLog = new LoggerManager().GetLogger(typeof(CertificateRepository));
        /// <summary>
        /// Opened in Initialize and set back to null by CloseStorage; Find reads it through the
        /// Storage property.
        /// </summary>
        private X509Store itsStorage;

        public CertificateRepository(StoreLocation location)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[CertificateRepository(StoreLocation location)] called");
            
            // Defaults to StoreName.My, the personal store of the given location.
            Initialize(StoreName.My, location);
        }

        public CertificateRepository(StoreName storeName, StoreLocation location)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[CertificateRepository(StoreName storeName, StoreLocation location)] called");
            
            Initialize(storeName, location);
        }

        public virtual X509Certificate2 FindBySubjectDistinguishedName(String name)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[FindBySubjectName] called");
           
            return Find(X509FindType.FindBySubjectDistinguishedName, name);
        }

        public virtual X509Certificate2 FindBySubjectName(String name)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[FindBySubjectName] called");

            // Accepts a bare name or a DN: "CN=web01, O=Org" is searched as "web01".
            return Find(X509FindType.FindBySubjectName, PotentiallyExtractSubjectNameFromDistinguishedName(name));
        }

        protected virtual X509Store Storage
        {
            get { return itsStorage; }
        }

        protected virtual void CloseStorage()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[CloseStorage] called");
            
            // Makes a repeated call, such as a second dispose, do nothing.
            if (ReferenceEquals(itsStorage, null)) return;
            itsStorage.Close();
            itsStorage = null;
        }

        protected override void DisposeManagedResources()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[DisposeManagedResources] called");
            
            CloseStorage();
        }

        protected virtual X509Certificate2 Find<T>(X509FindType findType, T value)
        {
            if (theLog.IsDebugEnabled) theLog.DebugFormat("[Find] called with findType: {0}; value: {1}", findType, value);
            X509Certificate2Collection certificatesToSearch = Storage.Certificates;
            // validOnly is true, so certificates that fail chain validation are left out even when
            // their subject matches.
            X509Certificate2Collection certificates = certificatesToSearch.Find(findType, value, true);
            // Logging runs before Validate, so the search is logged even when it comes back empty.
            TryCatchExecution.Execute(theLog, new MethodInvokerDelegate(delegate() { LogCertificates(certificatesToSearch, certificates, value); }));
            Validate<T>(certificates, value);

            // Validate has already thrown for an empty result, so index 0 exists; with several
            // matches the first in collection order wins.
            return certificates[0];
        }

        protected virtual void Initialize(StoreName storeName, StoreLocation location)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Initialize] called");
            
			itsStorage = new X509Store(storeName, location);
            itsStorage.Open(OpenFlags.ReadOnly);
        }

        protected virtual void LogCertificates(X509Certificate2Collection allCertificates, X509Certificate2Collection matchingCertificates, Object value)
        {
            // Returns early so the whole store is only enumerated when debug logging is on.
            if (!theLog.IsDebugEnabled) return;
            theLog.DebugFormat("The following certificates were found in X509Store Name: {0}; Location: {1}", Storage.Name, Storage.Location);
            foreach(X509Certificate2 certificate in allCertificates) theLog.Debug(certificate.SubjectName.Name);

            theLog.DebugFormat("The following valid certificates were found that match {0}", value);
            foreach(X509Certificate2 certificate in matchingCertificates) theLog.Debug(certificate.SubjectName.Name);
        }

        // If you pass in a DN, then just extract the Subject Name
        protected virtual String PotentiallyExtractSubjectNameFromDistinguishedName(String name)
        {
            // Case-sensitive: a lowercase "cn=" is not found and the name is returned unchanged; a
            // null name throws here.
            Int32 cnIndex = name.IndexOf("CN=");

            if (cnIndex >= 0)
            {
                // Drops the three characters of "CN=" and keeps text up to the next comma, or to
                // the end; "OU=Ops, CN=web01" gives "web01" because CN is found anywhere in the
                // string.
                name = name.Substring(cnIndex + 3);
                Int32 commaIndex = name.IndexOf(',');
                if (commaIndex >= 0) name = name.Substring(0, commaIndex);
            }

            return name;
        }

        protected void Validate<T>(X509Certificate2Collection certificates, T value)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Validate] called");
            
            if (Object.Equals(certificates.Count, 0)) throw new CertificateNotFoundException(String.Format("Certificate not found: {0}", value));
        }
    }
}
