/*
 * A non-empty string that must also parse as well-formed XML. The base NonEmptyString check runs
 * first, and then XmlDocument.LoadXml parses the value.
 */
using System;
using System.Xml;
using Common.Framework;
using Common.Logging;

namespace Common.Domain
{
    [Serializable]
    public class XmlString : NonEmptyString
    {
        public XmlString(string value)
            : base(value)
        {
            try
            {
                new XmlDocument().LoadXml(value);
            }
            catch (System.Exception e)
            {
                // Any parse failure becomes an ArgumentException carrying the original as its
                // inner exception; for example, "<a>" is rejected and "<a/>" is accepted.
                throw new ArgumentException("value must contain well-formed XML", e);
            }
        }
    }
}
