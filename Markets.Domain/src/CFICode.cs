/*
 * Maps each instrument category to the string that XML serialization writes for it through XmlEnum
 * attributes, with Future as value zero.
 */
using System;
using System.Xml.Serialization;

namespace Markets.Domain
{
	[Serializable]
	public enum CFICode
	{
		[XmlEnum("FXXXXX")] Future = 0,
		[XmlEnum("OXXXXX")] Option,
		[XmlEnum("OPXXXX")] OptionPut,
		[XmlEnum("OCXXXX")] OptionCall,
		[XmlEnum("M")] MultiLeg,//non MDDL value
		[XmlEnum("DEFAULT")] DEFAULT
	}
}
