/*
 * Looks up a TimeZoneImp from either of two string forms: a display string such as "(UTC-08:00)
 * Pacific Time (US & Canada)", or a standard name such as "Pacific Standard Time". Both methods
 * normalize the input the same way, match it against a fixed switch table and return a member of
 * TimeZones rather than building a new object. The two tables list the same 101 TimeZones members
 * in the same order, so a zone added to one method normally needs a matching case in the other. No
 * instance state is kept; only a static logger is shared. Unknown input raises ArgumentException.
 */
#region using

using System;
using Common.Logging;
using Common.Serialization;

#endregion using

namespace Common.Framework
{
	/// <summary>
	/// TimeZoneFactory
	/// </summary>
	/// <remarks>
	/// <para>
	/// Factory responsible for creating TimeZoneImp objects.  
	/// There is a fixed number of TimeZoneImp number of types
	/// a call to CreateFromDisplayName should be restricted to those types.  
	/// </para>
	/// <note>
	/// Normally new objects that implement a fix number of 
	/// types would probably be created with FACTORIES such as AbstractObjectFactory, 
	/// which uses a NamedStrategiesFactory.  This is because Creating TimeZoneImp is very 
	/// simple and coded upon the display name do not require AbstractObjectFactory nor 
	/// NamedStrategiesFactory.
	/// </note>
	/// </remarks>
	[Serializable]
	public class TimeZoneFactory
	{
		/// <summary>
		/// One logger is shared by every instance; it is only checked for enabled levels before
		/// writing trace and debug lines.
		/// </summary>
		private static readonly ILog theLog = 
				new LoggerManager().GetLogger(typeof (TimeZoneFactory));

        /// <summary>
        /// Constructor 
        /// </summary>
        public TimeZoneFactory()
        {
            // The constructor only logs. The class keeps no instance fields, so any two instances
            // give the same results and callers may share or recreate them freely.
            if (theLog.IsTraceEnabled)
                theLog.Trace("[TimeZoneFactory] called");
        }

        /// <summary>
        /// CreateFromDisplayName
        /// </summary>
        /// <param name="timeZoneDisplayTime"></param>
        /// <returns></returns>
		/// <exception cref="System.ArgumentException">
		/// exception thrown when an incorrect string passed to CreateFromDisplayName.
		/// - invalid format of time zone display time string
		/// </exception>
		public virtual TimeZoneImp CreateFromDisplayName(string timeZoneDisplayTime)
        {
			// The raw argument is logged before trimming and upper-casing, so stray spaces or odd
			// casing in the caller's value still show in the debug output.
			if (theLog.IsDebugEnabled)
				theLog.DebugFormat("[CreateFromDisplayName] passed timeZoneDisplayTime: {0}", timeZoneDisplayTime);

			// Trim removes only leading and trailing whitespace, and ToUpperInvariant gives
			// results that do not depend on culture. For example, "  (utc-08:00) pacific time (us
			// & canada) " becomes "(UTC-08:00) PACIFIC TIME (US & CANADA)" and returns
			// PacificStandardTime. Inner spacing and punctuation are not normalized, so
			// "(UTC-08:00)  PACIFIC TIME (US & CANADA)" with a double space does not match. A null
			// argument throws NullReferenceException from Trim before any case is tested.
			switch(timeZoneDisplayTime.Trim().ToUpperInvariant())
			{
				// Every label must be written in upper case, because it is compared against the
				// upper-cased input; a label with any lower-case letter could never match. C#
				// rejects duplicate constant case labels at compile time, so two entries cannot
				// share one display string. The order of the cases does not affect which one
				// matches.
				case "(UTC+04:30) KABUL":
					return TimeZones.AfghanistanStandardTime;
				case "(UTC-09:00) ALASKA":
					return TimeZones.AlaskanStandardTime;
				case "(UTC+03:00) KUWAIT, RIYADH":
					return TimeZones.ArabStandardTime;
				// The offset prefix alone does not pick a zone. Four labels begin with
				// "(UTC+04:00)" and each returns a different member, so the whole string,
				// including the city list, must match.
				case "(UTC+04:00) ABU DHABI, MUSCAT":
					return TimeZones.ArabianStandardTime;
				case "(UTC+03:00) BAGHDAD":
					return TimeZones.ArabicStandardTime;
				case "(UTC-03:00) BUENOS AIRES":
					return TimeZones.ArgentinaStandardTime;
				case "(UTC-04:00) ATLANTIC TIME (CANADA)":
					return TimeZones.AtlanticStandardTime;
				case "(UTC+09:30) DARWIN":
					return TimeZones.AUSCentralStandardTime;
				case "(UTC+10:00) CANBERRA, MELBOURNE, SYDNEY":
					return TimeZones.AUSEasternStandardTime;
				case "(UTC+04:00) BAKU":
					return TimeZones.AzerbaijanStandardTime;
				case "(UTC-01:00) AZORES":
					return TimeZones.AzoresStandardTime;
				case "(UTC-03:00) SALVADOR":
					return TimeZones.BahiaStandardTime;
				case "(UTC+06:00) DHAKA":
					return TimeZones.BangladeshStandardTime;
				case "(UTC-06:00) SASKATCHEWAN":
					return TimeZones.CanadaCentralStandardTime;
				// The trailing period in "IS." is part of the key; "(UTC-01:00) Cape Verde Is"
				// without the period falls through to the default case.
				case "(UTC-01:00) CAPE VERDE IS.":
					return TimeZones.CapeVerdeStandardTime;
				case "(UTC+04:00) YEREVAN":
					return TimeZones.CaucasusStandardTime;
				case "(UTC+09:30) ADELAIDE":
					return TimeZones.CentralAustraliaStandardTime;
				case "(UTC-06:00) CENTRAL AMERICA":
					return TimeZones.CentralAmericaStandardTime;
				case "(UTC+06:00) ASTANA":
					return TimeZones.CentralAsiaStandardTime;
				case "(UTC-04:00) CUIABA":
					return TimeZones.CentralBrazilianStandardTime;
				// This label and the next share the "(UTC+01:00)" prefix but differ in the city
				// list, and they return two different members, CentralEuropeStandardTime and
				// CentralEuropeanStandardTime.
				case "(UTC+01:00) BELGRADE, BRATISLAVA, BUDAPEST, LJUBLJANA, PRAGUE":
					return TimeZones.CentralEuropeStandardTime;
				case "(UTC+01:00) SARAJEVO, SKOPJE, WARSAW, ZAGREB":
					return TimeZones.CentralEuropeanStandardTime;
				case "(UTC+11:00) SOLOMON IS., NEW CALEDONIA":
					return TimeZones.CentralPacificStandardTime;
				case "(UTC-06:00) CENTRAL TIME (US & CANADA)":
					return TimeZones.CentralStandardTime;
				case "(UTC-06:00) GUADALAJARA, MEXICO CITY, MONTERREY":
					return TimeZones.CentralStandardTimeMexico;
				case "(UTC+08:00) BEIJING, CHONGQING, HONG KONG, URUMQI":
					return TimeZones.ChinaStandardTime;
				case "(UTC-12:00) INTERNATIONAL DATE LINE WEST":
					return TimeZones.DatelineStandardTime;
				case "(UTC+03:00) NAIROBI":
					return TimeZones.EastAfricaStandardTime;
				case "(UTC+10:00) BRISBANE":
					return TimeZones.EastAustraliaStandardTime;
				case "(UTC+02:00) NICOSIA":
					return TimeZones.EastEuropeStandardTime;
				case "(UTC-03:00) BRASILIA":
					return TimeZones.EastSouthAmericaStandardTime;
				case "(UTC-05:00) EASTERN TIME (US & CANADA)":
					return TimeZones.EasternStandardTime;
				case "(UTC+02:00) CAIRO":
					return TimeZones.EgyptStandardTime;
				case "(UTC+06:00) EKATERINBURG":
					return TimeZones.EkaterinburgStandardTime;
				case "(UTC+12:00) FIJI":
					return TimeZones.FijiStandardTime;
				case "(UTC+02:00) HELSINKI, KYIV, RIGA, SOFIA, TALLINN, VILNIUS":
					return TimeZones.FLEStandardTime;
				case "(UTC+04:00) TBILISI":
					return TimeZones.GeorgianStandardTime;
				// These labels use a bare "(UTC)" with no offset. An input such as "(UTC+00:00)
				// Dublin, Edinburgh, Lisbon, London" does not match this case and raises
				// ArgumentException.
				case "(UTC) DUBLIN, EDINBURGH, LISBON, LONDON":
					return TimeZones.GMTStandardTime;
				case "(UTC-03:00) GREENLAND":
					return TimeZones.GreenlandStandardTime;
				case "(UTC) MONROVIA, REYKJAVIK":
					return TimeZones.GreenwichStandardTime;
				case "(UTC+02:00) ATHENS, BUCHAREST":
					return TimeZones.GTBStandardTime;
				case "(UTC-10:00) HAWAII":
					return TimeZones.HawaiianStandardTime;
				case "(UTC+05:30) CHENNAI, KOLKATA, MUMBAI, NEW DELHI":
					return TimeZones.IndiaStandardTime;
				case "(UTC+03:30) TEHRAN":
					return TimeZones.IranStandardTime;
				case "(UTC+02:00) JERUSALEM":
					return TimeZones.IsraelStandardTime;
				case "(UTC+02:00) AMMAN":
					return TimeZones.JordanStandardTime;
				case "(UTC+03:00) KALININGRAD, MINSK":
					return TimeZones.KaliningradStandardTime;
				// The " - OLD" suffix is part of the key, so "(UTC+12:00)
				// Petropavlovsk-Kamchatsky" without it is rejected.
				case "(UTC+12:00) PETROPAVLOVSK-KAMCHATSKY - OLD":
					return TimeZones.KamchatkaStandardTime;
				case "(UTC+09:00) SEOUL":
					return TimeZones.KoreaStandardTime;
				case "(UTC+12:00) MAGADAN":
					return TimeZones.MagadanStandardTime;
				case "(UTC+04:00) PORT LOUIS":
					return TimeZones.MauritiusStandardTime;
				case "(UTC-02:00) MID-ATLANTIC":
					return TimeZones.MidAtlanticStandardTime;
				case "(UTC+02:00) BEIRUT":
					return TimeZones.MiddleEastStandardTime;
				case "(UTC-03:00) MONTEVIDEO":
					return TimeZones.MontevideoStandardTime;
				case "(UTC) CASABLANCA":
					return TimeZones.MoroccoStandardTime;
				case "(UTC-07:00) MOUNTAIN TIME (US & CANADA)":
					return TimeZones.MountainStandardTime;
				case "(UTC-07:00) CHIHUAHUA, LA PAZ, MAZATLAN":
					return TimeZones.MountainStandardTimeMexico;
				// The parentheses around the second city name are matched literally, like the
				// offset prefix.
				case "(UTC+06:30) YANGON (RANGOON)":
					return TimeZones.MyanmarStandardTime;
				case "(UTC+07:00) NOVOSIBIRSK":
					return TimeZones.NorthCentralAsiaStandardTime;
				case "(UTC+01:00) WINDHOEK":
					return TimeZones.NamibiaStandardTime;
				case "(UTC+05:45) KATHMANDU":
					return TimeZones.NepalStandardTime;
				case "(UTC+12:00) AUCKLAND, WELLINGTON":
					return TimeZones.NewZealandStandardTime;
				case "(UTC-03:30) NEWFOUNDLAND":
					return TimeZones.NewfoundlandStandardTime;
				case "(UTC+09:00) IRKUTSK":
					return TimeZones.NorthAsiaEastStandardTime;
				case "(UTC+08:00) KRASNOYARSK":
					return TimeZones.NorthAsiaStandardTime;
				case "(UTC-04:00) SANTIAGO":
					return TimeZones.PacificSAStandardTime;
				case "(UTC-08:00) PACIFIC TIME (US & CANADA)":
					return TimeZones.PacificStandardTime;
				case "(UTC-08:00) BAJA CALIFORNIA":
					return TimeZones.PacificStandardTimeMexico;
				case "(UTC+05:00) ISLAMABAD, KARACHI":
					return TimeZones.PakistanStandardTime;
				case "(UTC-04:00) ASUNCION":
					return TimeZones.ParaguayStandardTime;
				case "(UTC+01:00) BRUSSELS, COPENHAGEN, MADRID, PARIS":
					return TimeZones.RomanceStandardTime;
				case "(UTC+04:00) MOSCOW, ST. PETERSBURG, VOLGOGRAD":
					return TimeZones.RussianStandardTime;
				case "(UTC-03:00) CAYENNE, FORTALEZA":
					return TimeZones.SAEasternStandardTime;
				case "(UTC-05:00) BOGOTA, LIMA, QUITO":
					return TimeZones.SAPacificStandardTime;
				case "(UTC-04:00) GEORGETOWN, LA PAZ, MANAUS, SAN JUAN":
					return TimeZones.SAWesternStandardTime;
				case "(UTC+13:00) SAMOA":
					return TimeZones.SamoaStandardTime;
				case "(UTC+07:00) BANGKOK, HANOI, JAKARTA":
					return TimeZones.SEAsiaStandardTime;
				case "(UTC+08:00) KUALA LUMPUR, SINGAPORE":
					return TimeZones.SingaporeStandardTime;
				case "(UTC+02:00) HARARE, PRETORIA":
					return TimeZones.SouthAfricaStandardTime;
				case "(UTC+05:30) SRI JAYAWARDENEPURA":
					return TimeZones.SriLankaStandardTime;
				case "(UTC+02:00) DAMASCUS":
					return TimeZones.SyriaStandardTime;
				case "(UTC+08:00) TAIPEI":
					return TimeZones.TaipeiStandardTime;
				case "(UTC+10:00) HOBART":
					return TimeZones.TasmaniaStandardTime;
				case "(UTC+09:00) OSAKA, SAPPORO, TOKYO":
					return TimeZones.TokyoStandardTime;
				case "(UTC+13:00) NUKU'ALOFA":
					return TimeZones.TongaStandardTime;
				case "(UTC+02:00) ISTANBUL":
					return TimeZones.TurkeyStandardTime;
				case "(UTC+08:00) ULAANBAATAR":
					return TimeZones.UlaanbaatarStandardTime;
				case "(UTC-05:00) INDIANA (EAST)":
					return TimeZones.USEasternStandardTime;
				case "(UTC-07:00) ARIZONA":
					return TimeZones.USMountainStandardTime;
				// Each of the four UTC-based zones is keyed by its own display string. Only this
				// one, with the bare "(UTC)" prefix, returns TimeZones.UTC; the offset variants
				// return UTC12, UTC02 and UTC11.
				case "(UTC) COORDINATED UNIVERSAL TIME":
					return TimeZones.UTC;
				case "(UTC+12:00) COORDINATED UNIVERSAL TIME+12":
					return TimeZones.UTC12;
				case "(UTC-02:00) COORDINATED UNIVERSAL TIME-02":
					return TimeZones.UTC02;
				case "(UTC-11:00) COORDINATED UNIVERSAL TIME-11":
					return TimeZones.UTC11;
				case "(UTC-04:30) CARACAS":
					return TimeZones.VenezuelaStandardTime;
				case "(UTC+11:00) VLADIVOSTOK":
					return TimeZones.VladivostokStandardTime;
				case "(UTC+08:00) PERTH":
					return TimeZones.WestAustraliaStandardTime;
				case "(UTC+01:00) WEST CENTRAL AFRICA":
					return TimeZones.WestCentralAfricaStandardTime;
				case "(UTC+01:00) AMSTERDAM, BERLIN, BERN, ROME, STOCKHOLM, VIENNA":
					return TimeZones.WestEuropeStandardTime;
				case "(UTC+05:00) TASHKENT":
					return TimeZones.WestAsiaStandardTime;
				case "(UTC+10:00) GUAM, PORT MORESBY":
					return TimeZones.WestPacificStandardTime;
				case "(UTC+10:00) YAKUTSK":
					return TimeZones.YakutskStandardTime;

				// Any string that matches no case ends here. The message quotes the caller's
				// original argument, not the trimmed and upper-cased form, so the reported value
				// is exactly what was passed in.
				default:
					throw new ArgumentException("CreateFromDisplayName could not create a TimeZoneImp " +
					                            "from argument timeZoneDisplayTime of \"" + timeZoneDisplayTime + "\"");
			}
		}
	    
		/// <summary>
		/// CreateFromStandardName
		/// </summary>
		/// <remarks>
		/// Creates TimeZoneImp instances from a single argument timeZoneStandardTime.  The following
		/// timeZoneStandardTime are valid values for parameter.
		/// </remarks>
		/// <param name="timeZoneStandardTime">
		/// The following list specifies provides all valid parameters for CreateFromStandardName
		/// </param>
		/// <returns>TimeZoneImp</returns>
		public virtual TimeZoneImp CreateFromStandardName(string timeZoneStandardTime)
        {
			// As in CreateFromDisplayName, the unmodified argument is logged first so that
			// whitespace and casing problems stay visible when a lookup fails.
			if (theLog.IsDebugEnabled)
				theLog.DebugFormat("[CreateFromStandardName] passed timeZoneStandardTime: {0}", timeZoneStandardTime);

			// Uses the same normalization as CreateFromDisplayName: trim, then ToUpperInvariant, so "
			// pacific standard time " matches. A null argument throws NullReferenceException
			// rather than ArgumentException.
			switch (timeZoneStandardTime.Trim().ToUpperInvariant())
			{
				// These labels are standard zone names in upper case. Each one returns the same
				// TimeZones member that the matching display string returns in
				// CreateFromDisplayName, so the two methods agree for the same zone.
				case "AFGHANISTAN STANDARD TIME":
					return TimeZones.AfghanistanStandardTime;
				case "ALASKAN STANDARD TIME":
					return TimeZones.AlaskanStandardTime;
				case "ARAB STANDARD TIME":
					return TimeZones.ArabStandardTime;
				case "ARABIAN STANDARD TIME":
					return TimeZones.ArabianStandardTime;
				case "ARABIC STANDARD TIME":
					return TimeZones.ArabicStandardTime;
				case "ARGENTINA STANDARD TIME":
					return TimeZones.ArgentinaStandardTime;
				case "ATLANTIC STANDARD TIME":
					return TimeZones.AtlanticStandardTime;
				case "AUS CENTRAL STANDARD TIME":
					return TimeZones.AUSCentralStandardTime;
				case "AUS EASTERN STANDARD TIME":
					return TimeZones.AUSEasternStandardTime;
				case "AZERBAIJAN STANDARD TIME":
					return TimeZones.AzerbaijanStandardTime;
				case "AZORES STANDARD TIME":
					return TimeZones.AzoresStandardTime;
				case "BAHIA STANDARD TIME":
					return TimeZones.BahiaStandardTime;
				case "BANGLADESH STANDARD TIME":
					return TimeZones.BangladeshStandardTime;
				case "CANADA CENTRAL STANDARD TIME":
					return TimeZones.CanadaCentralStandardTime;
				case "CAPE VERDE STANDARD TIME":
					return TimeZones.CapeVerdeStandardTime;
				case "CAUCASUS STANDARD TIME":
					return TimeZones.CaucasusStandardTime;
				// Abbreviated prefixes such as "CEN.", "E.", "N." and "W." are matched literally,
				// periods included. "Central Australia Standard Time" spelled out in full does not
				// match this case and raises ArgumentException.
				case "CEN. AUSTRALIA STANDARD TIME":
					return TimeZones.CentralAustraliaStandardTime;
				case "CENTRAL AMERICA STANDARD TIME":
					return TimeZones.CentralAmericaStandardTime;
				case "CENTRAL ASIA STANDARD TIME":
					return TimeZones.CentralAsiaStandardTime;
				case "CENTRAL BRAZILIAN STANDARD TIME":
					return TimeZones.CentralBrazilianStandardTime;
				case "CENTRAL EUROPE STANDARD TIME":
					return TimeZones.CentralEuropeStandardTime;
				case "CENTRAL EUROPEAN STANDARD TIME":
					return TimeZones.CentralEuropeanStandardTime;
				case "CENTRAL PACIFIC STANDARD TIME":
					return TimeZones.CentralPacificStandardTime;
				case "CENTRAL STANDARD TIME":
					return TimeZones.CentralStandardTime;
				// The "(MEXICO)" suffix is what separates this name from "CENTRAL STANDARD TIME";
				// without it, the input returns CentralStandardTime instead of
				// CentralStandardTimeMexico.
				case "CENTRAL STANDARD TIME (MEXICO)":
					return TimeZones.CentralStandardTimeMexico;
				case "CHINA STANDARD TIME":
					return TimeZones.ChinaStandardTime;
				case "DATELINE STANDARD TIME":
					return TimeZones.DatelineStandardTime;
				case "E. AFRICA STANDARD TIME":
					return TimeZones.EastAfricaStandardTime;
				case "E. AUSTRALIA STANDARD TIME":
					return TimeZones.EastAustraliaStandardTime;
				case "E. EUROPE STANDARD TIME":
					return TimeZones.EastEuropeStandardTime;
				case "E. SOUTH AMERICA STANDARD TIME":
					return TimeZones.EastSouthAmericaStandardTime;
				case "EASTERN STANDARD TIME":
					return TimeZones.EasternStandardTime;
				case "EGYPT STANDARD TIME":
					return TimeZones.EgyptStandardTime;
				case "EKATERINBURG STANDARD TIME":
					return TimeZones.EkaterinburgStandardTime;
				case "FIJI STANDARD TIME":
					return TimeZones.FijiStandardTime;
				case "FLE STANDARD TIME":
					return TimeZones.FLEStandardTime;
				case "GEORGIAN STANDARD TIME":
					return TimeZones.GeorgianStandardTime;
				case "GMT STANDARD TIME":
					return TimeZones.GMTStandardTime;
				case "GREENLAND STANDARD TIME":
					return TimeZones.GreenlandStandardTime;
				case "GREENWICH STANDARD TIME":
					return TimeZones.GreenwichStandardTime;
				case "GTB STANDARD TIME":
					return TimeZones.GTBStandardTime;
				case "HAWAIIAN STANDARD TIME":
					return TimeZones.HawaiianStandardTime;
				case "INDIA STANDARD TIME":
					return TimeZones.IndiaStandardTime;
				case "IRAN STANDARD TIME":
					return TimeZones.IranStandardTime;
				case "ISRAEL STANDARD TIME":
					return TimeZones.IsraelStandardTime;
				case "JORDAN STANDARD TIME":
					return TimeZones.JordanStandardTime;
				case "KALININGRAD STANDARD TIME":
					return TimeZones.KaliningradStandardTime;
				case "KAMCHATKA STANDARD TIME":
					return TimeZones.KamchatkaStandardTime;
				case "KOREA STANDARD TIME":
					return TimeZones.KoreaStandardTime;
				case "MAGADAN STANDARD TIME":
					return TimeZones.MagadanStandardTime;
				case "MAURITIUS STANDARD TIME":
					return TimeZones.MauritiusStandardTime;
				// The hyphen in "MID-ATLANTIC" must be present; "Mid Atlantic Standard Time" with
				// a space is rejected.
				case "MID-ATLANTIC STANDARD TIME":
					return TimeZones.MidAtlanticStandardTime;
				case "MIDDLE EAST STANDARD TIME":
					return TimeZones.MiddleEastStandardTime;
				case "MONTEVIDEO STANDARD TIME":
					return TimeZones.MontevideoStandardTime;
				case "MOROCCO STANDARD TIME":
					return TimeZones.MoroccoStandardTime;
				case "MOUNTAIN STANDARD TIME":
					return TimeZones.MountainStandardTime;
				case "MOUNTAIN STANDARD TIME (MEXICO)":
					return TimeZones.MountainStandardTimeMexico;
				case "MYANMAR STANDARD TIME":
					return TimeZones.MyanmarStandardTime;
				case "N. CENTRAL ASIA STANDARD TIME":
					return TimeZones.NorthCentralAsiaStandardTime;
				case "NAMIBIA STANDARD TIME":
					return TimeZones.NamibiaStandardTime;
				case "NEPAL STANDARD TIME":
					return TimeZones.NepalStandardTime;
				case "NEW ZEALAND STANDARD TIME":
					return TimeZones.NewZealandStandardTime;
				case "NEWFOUNDLAND STANDARD TIME":
					return TimeZones.NewfoundlandStandardTime;
				case "NORTH ASIA EAST STANDARD TIME":
					return TimeZones.NorthAsiaEastStandardTime;
				case "NORTH ASIA STANDARD TIME":
					return TimeZones.NorthAsiaStandardTime;
				// "PACIFIC SA STANDARD TIME" returns PacificSAStandardTime and is unrelated to
				// "PACIFIC STANDARD TIME" or its Mexico variant below; all three are separate
				// keys.
				case "PACIFIC SA STANDARD TIME":
					return TimeZones.PacificSAStandardTime;
				case "PACIFIC STANDARD TIME":
					return TimeZones.PacificStandardTime;
				case "PACIFIC STANDARD TIME (MEXICO)":
					return TimeZones.PacificStandardTimeMexico;
				case "PAKISTAN STANDARD TIME":
					return TimeZones.PakistanStandardTime;
				case "PARAGUAY STANDARD TIME":
					return TimeZones.ParaguayStandardTime;
				case "ROMANCE STANDARD TIME":
					return TimeZones.RomanceStandardTime;
				case "RUSSIAN STANDARD TIME":
					return TimeZones.RussianStandardTime;
				case "SA EASTERN STANDARD TIME":
					return TimeZones.SAEasternStandardTime;
				case "SA PACIFIC STANDARD TIME":
					return TimeZones.SAPacificStandardTime;
				case "SA WESTERN STANDARD TIME":
					return TimeZones.SAWesternStandardTime;
				case "SAMOA STANDARD TIME":
					return TimeZones.SamoaStandardTime;
				case "SE ASIA STANDARD TIME":
					return TimeZones.SEAsiaStandardTime;
				case "SINGAPORE STANDARD TIME":
					return TimeZones.SingaporeStandardTime;
				case "SOUTH AFRICA STANDARD TIME":
					return TimeZones.SouthAfricaStandardTime;
				case "SRI LANKA STANDARD TIME":
					return TimeZones.SriLankaStandardTime;
				case "SYRIA STANDARD TIME":
					return TimeZones.SyriaStandardTime;
				case "TAIPEI STANDARD TIME":
					return TimeZones.TaipeiStandardTime;
				case "TASMANIA STANDARD TIME":
					return TimeZones.TasmaniaStandardTime;
				case "TOKYO STANDARD TIME":
					return TimeZones.TokyoStandardTime;
				case "TONGA STANDARD TIME":
					return TimeZones.TongaStandardTime;
				case "TURKEY STANDARD TIME":
					return TimeZones.TurkeyStandardTime;
				case "ULAANBAATAR STANDARD TIME":
					return TimeZones.UlaanbaatarStandardTime;
				case "US EASTERN STANDARD TIME":
					return TimeZones.USEasternStandardTime;
				case "US MOUNTAIN STANDARD TIME":
					return TimeZones.USMountainStandardTime;
				// The UTC names carry no "STANDARD TIME" suffix. The sign in the key is dropped
				// from the member name: "UTC+12" returns UTC12, while "UTC-02" and "UTC-11" return
				// UTC02 and UTC11. Because Trim and ToUpperInvariant are applied first, " utc "
				// matches the plain UTC case.
				case "UTC":
					return TimeZones.UTC;
				case "UTC+12":
					return TimeZones.UTC12;
				case "UTC-02":
					return TimeZones.UTC02;
				case "UTC-11":
					return TimeZones.UTC11;
				case "VENEZUELA STANDARD TIME":
					return TimeZones.VenezuelaStandardTime;
				case "VLADIVOSTOK STANDARD TIME":
					return TimeZones.VladivostokStandardTime;
				case "W. AUSTRALIA STANDARD TIME":
					return TimeZones.WestAustraliaStandardTime;
				case "W. CENTRAL AFRICA STANDARD TIME":
					return TimeZones.WestCentralAfricaStandardTime;
				case "W. EUROPE STANDARD TIME":
					return TimeZones.WestEuropeStandardTime;
				case "WEST ASIA STANDARD TIME":
					return TimeZones.WestAsiaStandardTime;
				case "WEST PACIFIC STANDARD TIME":
					return TimeZones.WestPacificStandardTime;
				case "YAKUTSK STANDARD TIME":
					return TimeZones.YakutskStandardTime;
				// Unmatched standard names are rejected the same way as unmatched display strings.
				// The message quotes the untrimmed argument and names this method, so a caller can
				// tell which of the two lookups failed.
				default:
					throw new ArgumentException("CreateFromStandardName could not create a TimeZoneImp " +
												"from argument timeZoneStandardTime of \"" + timeZoneStandardTime + "\"");
			}
		}
    }
}
