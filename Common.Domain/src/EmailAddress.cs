/*
 * Holds an email address that passed a format check. Null or empty input throws ArgumentException,
 * and text not matching the pattern throws BusinessException. Otherwise the address is stored
 * unchanged and exposed read-only.
 */
using System;
using System.Text.RegularExpressions;
using Common.Exception;
using Common.Framework;

namespace Common.Domain
{
    [Serializable]
    public class EmailAddress
    {
        public EmailAddress(string address)
        {
            if (String.IsNullOrEmpty(address))
                throw new ArgumentException("address cannot be null or empty");

            if (Regex.IsMatch(address, theEmailAddressRegex))
                itsAddress = address;
            else
                throw new BusinessException(new BusinessError("The email address is invalid."));

            itsAddress = address;
        }

        #region Properties

        public string Address
        {
            get { return itsAddress; }
        }

        #endregion Properties

        #region Fields

        /// <summary>
        /// Local part: alphanumeric runs joined by _, -, . or +. Then @, optional domain labels, a
        /// label of 1 to 63 word characters, a dot, and 2 to 6 final characters.
        /// </summary>
        private static readonly string theEmailAddressRegex =
            @"^(([A-Za-z0-9]+_+)|([A-Za-z0-9]+\-+)|([A-Za-z0-9]+\.+)|([A-Za-z0-9]+\++))*[A-Za-z0-9]+@((\w+\-+)|(\w+\.))*\w{1,63}\.[a-z A-Z]{2,6}$";

        private string itsAddress;

        #endregion Fields
    }
}
