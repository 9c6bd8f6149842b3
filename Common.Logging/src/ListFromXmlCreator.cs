namespace Common.Logging
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Xml;
  using System.Xml.XPath;

  /// <summary>
  /// Transforms a given <see cref="String"/> containing XML into an <see cref="IList&lt;string&gt;"/>
  /// by capitalizing on the structure of the XML specified.
  /// </summary>
  /// <example>
  /// <example>
  /// The following demonstrates the required XML format:
  /// <code>
  /// <![CDATA[
  /// <items>
  ///   <item>This string will be the first item in the list created by method Create</item>
  ///   <item>This string will be the second item in the list created by method Create</item>
  /// </items>
  /// ]]>
  /// </code>
  /// </example>
  /// </example>
  [Serializable]
  public class ListFromXmlCreator
  {
    /// <summary>
    /// The logger is created once, when the type is first used, through the configured logger
    /// manager.
    /// </summary>
    private static ILog theLog = new LoggerManager().GetLogger(typeof(ListFromXmlCreator));

    /// <summary>
    /// Initializes a new instance of the <see cref="ListFromXmlCreator"/> class.
    /// </summary>
    public ListFromXmlCreator()
    {
      if(theLog.IsTraceEnabled) theLog.Trace("[ListFromXmlCreator] called");
    }

    /// <summary>
    /// Creates an <see cref="IList&lt;string&gt;"/> based on the given <see cref="String"/> containing
    /// XML that matches the format specified in the class <see cref="ListFromXmlCreator"/>.
    /// </summary>
    /// <param name="xml">The XML to use to create the list.</param>
    /// <returns>An <see cref="IList&lt;string&gt;"/> containing the values specified in the <see cref="String"/> 
    /// containing the given XML.</returns>
    public virtual IList<string> Create(string xml)
    {
      // The whole XML text is logged only when debug is enabled, to avoid the cost of formatting
      // otherwise.
      if(theLog.IsDebugEnabled) theLog.DebugFormat("[Create] passed xml of {0}{1}", Environment.NewLine, xml);

      IList<string> result = new List<string>();

      try
      {
        XPathNodeIterator iterator = CreateIterator(xml);
        // Each element matched by /items/item gives one string, in document order.
        while(iterator.MoveNext())
        {
          // InnerXml keeps child markup and entity escapes, so "a &amp; b" is added exactly as
          // written, not as "a & b".
          if(!ReferenceEquals(iterator.Current, null))
            result.Add(iterator.Current.InnerXml);
        }
      }
      catch(Exception)
      {
        // Do nothing.
        // Just return the result specified, which could be empty if the xml is bad.
      }

      // Any parse error is swallowed, so bad or null XML gives an empty list, or a partly filled
      // one if the error comes mid-iteration.
      return result;
    }

    /// <summary>
    /// Create an iterator based on the given xml.
    /// </summary>
    /// <param name="xml"></param>
    /// <returns></returns>
    protected virtual XPathNodeIterator CreateIterator(string xml)
    {
      if(theLog.IsTraceEnabled) theLog.Trace("[CreateIterator] called");

      XmlReaderSettings settings = new XmlReaderSettings();
      // Prohibit makes any DOCTYPE fail the parse, and a null resolver stops external resources
      // from being fetched.
      settings.DtdProcessing = DtdProcessing.Prohibit;
      settings.XmlResolver = null;

      XPathDocument document = new XPathDocument(XmlReader.Create(new StringReader(xml), settings));
      XPathNavigator navigator = document.CreateNavigator();
      return navigator.Select("/items/item");
    }
  }
}
