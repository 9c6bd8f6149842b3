/*
 * Holds a fixed catalogue of time zones as public static readonly fields, each a TimeZoneImp built
 * once from an identifier string, a display label, a TimeSpan offset whose hours and minutes agree
 * with the label, and a daylight-saving object. Zones with no seasonal rule get a
 * NullDaylightSavingsTimeAdjustment. The rest get a DaylightSavingsTimeAdjustment wrapping two
 * DaylightSavingsTimeChange values, and in every such entry here the first change carries -60 and
 * the second carries 0. All fields are built together, in declaration order, when the type is
 * initialized, and every reader then shares those same objects.
 */
#region Using Directives

using System;

#endregion

namespace Common.Framework
{
    /// <summary>
    /// Runtime serialization writes only instance fields, and every field here is static, so a
    /// serialized TimeZones instance holds no zone data. The zone objects are reached through the
    /// type itself, as in TimeZones.UTC, never through an instance.
    /// </summary>
    [Serializable]
    public class TimeZones
    {
        /// <summary>
        /// The constructor has an empty body and the class has no instance fields, so a new
        /// TimeZones object holds nothing. Reading a zone needs no instance, because C# resolves
        /// TimeZones.Name against the type.
        /// </summary>
        public TimeZones()
        {
        }

        /// <summary>
        /// Static readonly fields are initialized in declaration order during type initialization,
        /// so this is the first TimeZoneImp built. If any constructor call in the list throws, the
        /// runtime raises TypeInitializationException, and every later access to any field of the
        /// class fails the same way. TimeSpan(4, 30, 0) is 270 minutes, which matches the "+04:30"
        /// in the label.
        /// </summary>
        public static readonly TimeZoneImp AfghanistanStandardTime = new TimeZoneImp("Afghanistan Standard Time",
                                                                            "(UTC+04:30) Kabul",
                                                                            new TimeSpan(4, 30, 0),
                                                                            new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// The first change has leading integer 3, the Second Sunday, 02:00 and -60. The second has
        /// 11, the First Sunday, 02:00 and 0. Atlantic, Central, Eastern, Mountain, Pacific, US
        /// Eastern and Newfoundland repeat these exact arguments, but each calls new itself, so
        /// ReferenceEquals between their adjustment objects is false. TimeSpan(-9, 0, 0) is -540
        /// minutes.
        /// </summary>
        public static readonly TimeZoneImp AlaskanStandardTime = new TimeZoneImp("Alaskan Standard Time",
                                                                         "(UTC-09:00) Alaska",
                                                                         new TimeSpan(-9, 0, 0),
                                                                         new DaylightSavingsTimeAdjustment(
                                                                             new DaylightSavingsTimeChange(3,
                                                                                 DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Second,
                                                                                 new TimeOfDay(2, 0, 0), -60),
                                                                             new DaylightSavingsTimeChange(11,
                                                                                 DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.First,
                                                                                 new TimeOfDay(2, 0, 0), 0)));

        /// <summary>
        /// TimeSpan(3, 0, 0) is 180 minutes, which agrees with the "+03:00" label. Arabic, E.
        /// Africa and Kaliningrad use the same offset and also have no change rules. An offset
        /// alone therefore doesn't pick out one entry; the identifier string does.
        /// </summary>
        public static readonly TimeZoneImp ArabStandardTime = new TimeZoneImp("Arab Standard Time",
                                                                      "(UTC+03:00) Kuwait, Riyadh",
                                                                      new TimeSpan(3, 0, 0),
                                                                      new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// The offset of 4 hours is shared with six other fields. Azerbaijan and Caucasus pair it
        /// with change rules, while Georgian, Mauritius and Russian, like this one, take the null
        /// adjustment. Code that groups zones by offset would put rule-bearing and rule-free
        /// entries together.
        /// </summary>
        public static readonly TimeZoneImp ArabianStandardTime = new TimeZoneImp("Arabian Standard Time",
                                                                         "(UTC+04:00) Abu Dhabi, Muscat",
                                                                         new TimeSpan(4, 0, 0),
                                                                         new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// The identifier differs from "Arab Standard Time" above only by the trailing "ic". Any
        /// code that selects an entry by its string has to compare the whole text to tell the
        /// Baghdad entry from the Kuwait one, even though both have a 3-hour offset and no change
        /// rules.
        /// </summary>
        public static readonly TimeZoneImp ArabicStandardTime = new TimeZoneImp("Arabic Standard Time",
                                                                        "(UTC+03:00) Baghdad",
                                                                        new TimeSpan(3, 0, 0),
                                                                        new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// A negative hours argument makes the whole TimeSpan negative: TimeSpan(-3, 0, 0) is -180
        /// minutes, which matches "-03:00". Bahia and E. South America share this offset but carry
        /// change rules. Greenland, Montevideo and SA Eastern also sit at -3.
        /// </summary>
        public static readonly TimeZoneImp ArgentinaStandardTime = new TimeZoneImp("Argentina Standard Time",
                                                                           "(UTC-03:00) Buenos Aires",
                                                                           new TimeSpan(-3, 0, 0),
                                                                           new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// This is the -4 hour offset combined with the same change pair that Alaskan uses. In this
        /// pair both changes are set at 02:00, so the two changes differ only in leading integer (3
        /// versus 11), occurrence (Second versus First) and the trailing -60 versus 0.
        /// </summary>
        public static readonly TimeZoneImp AtlanticStandardTime = new TimeZoneImp("Atlantic Standard Time",
                                                                          "(UTC-04:00) Atlantic Time (Canada)",
                                                                          new TimeSpan(-4, 0, 0),
                                                                          new DaylightSavingsTimeAdjustment(
                                                                              new DaylightSavingsTimeChange(3,
                                                                                  DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Second,
                                                                                  new TimeOfDay(2, 0, 0), -60),
                                                                              new DaylightSavingsTimeChange(11,
                                                                                  DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.First,
                                                                                  new TimeOfDay(2, 0, 0), 0)));

        /// <summary>
        /// TimeSpan(9, 30, 0) is 570 minutes, which agrees with the "+09:30" label. Cen. Australia,
        /// further down, has the same 570-minute offset but is built with a change pair. The two
        /// can only be told apart by identifier or by the type of adjustment they carry.
        /// </summary>
        public static readonly TimeZoneImp AUSCentralStandardTime = new TimeZoneImp("AUS Central Standard Time",
                                                                            "(UTC+09:30) Darwin",
                                                                            new TimeSpan(9, 30, 0),
                                                                            new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// The first change has leading integer 10 and the second has 4. Unlike the entries above,
        /// the pair is not in ascending order of that integer, so code reading the two changes
        /// cannot assume the first holds the smaller value. The times are 02:00 and 03:00, which
        /// are 60 minutes apart, the same size as the -60.
        /// </summary>
        public static readonly TimeZoneImp AUSEasternStandardTime = new TimeZoneImp("AUS Eastern Standard Time",
                                                                            "(UTC+10:00) Canberra, Melbourne, Sydney",
                                                                            new TimeSpan(10, 0, 0),
                                                                            new DaylightSavingsTimeAdjustment(
                                                                                new DaylightSavingsTimeChange(10,
                                                                                    DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.First,
                                                                                    new TimeOfDay(2, 0, 0), -60),
                                                                                new DaylightSavingsTimeChange(4,
                                                                                    DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.First,
                                                                                    new TimeOfDay(3, 0, 0), 0)));

        /// <summary>
        /// Both changes fall on the Last Sunday: the first with 3 at 04:00 and -60, the second with
        /// 10 at 05:00 and 0. These times are one hour later than the 02:00 and 03:00 used by the
        /// Central European group, while the Last Sunday pattern and the leading integers are the
        /// same.
        /// </summary>
        public static readonly TimeZoneImp AzerbaijanStandardTime =
            new TimeZoneImp("Azerbaijan Standard Time",
                            "(UTC+04:00) Baku",
                            new TimeSpan(4, 0, 0),
                            new DaylightSavingsTimeAdjustment(
                                new DaylightSavingsTimeChange(3,
                                                              DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                              new TimeOfDay(4, 0, 0),
                                                              -60),
                                new DaylightSavingsTimeChange(10,
                                                              DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                              new TimeOfDay(5, 0, 0),
                                                              0)));

        /// <summary>
        /// TimeSpan(-1, 0, 0) is -60 minutes. That happens to equal the -60 passed to the first
        /// change, but the two values sit in different arguments and are used separately. Cape
        /// Verde shares the -1 hour offset with no change pair. The times here are 02:00 and 03:00
        /// on the Last Sunday of 3 and 10.
        /// </summary>
        public static readonly TimeZoneImp AzoresStandardTime =
            new TimeZoneImp("Azores Standard Time",
                            "(UTC-01:00) Azores",
                            new TimeSpan(-1, 0, 0),
                            new DaylightSavingsTimeAdjustment(
                                new DaylightSavingsTimeChange(3,
                                                              DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                              new TimeOfDay(2, 0, 0),
                                                              -60),
                                new DaylightSavingsTimeChange(10,
                                                              DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                              new TimeOfDay(3, 0, 0),
                                                              0)));

        /// <summary>
        /// Both changes use the Last Saturday and TimeOfDay(23, 59, 59), one second before the end
        /// of that Saturday. Their leading integers are 10 and then 2, a descending order like the
        /// Australian entries. Central Brazilian and E. South America repeat these four arguments
        /// with a different offset in Central Brazilian's case.
        /// </summary>
        public static readonly TimeZoneImp BahiaStandardTime = new TimeZoneImp("Bahia Standard Time",
                                                                       "(UTC-03:00) Salvador",
                                                                       new TimeSpan(-3, 0, 0),
                                                                       new DaylightSavingsTimeAdjustment(
                                                                           new DaylightSavingsTimeChange(10,
                                                                               DayOfWeek.Saturday,
                                 DayOccurrenceInMonth.Last,
                                                                               new TimeOfDay(23, 59, 59),
                                                                               -60),
                                                                           new DaylightSavingsTimeChange(2,
                                                                               DayOfWeek.Saturday,
                                 DayOccurrenceInMonth.Last,
                                                                               new TimeOfDay(23, 59, 59),
                                        0)));

        /// <summary>
        /// TimeSpan(6, 0, 0) is 360 minutes. Central Asia and Ekaterinburg use the same offset and
        /// also take the null adjustment, so these three entries differ only in identifier and
        /// label.
        /// </summary>
        public static readonly TimeZoneImp BangladeshStandardTime = new TimeZoneImp("Bangladesh Standard Time",
                                                                            "(UTC+06:00) Dhaka",
                                                                            new TimeSpan(6, 0, 0),
                                                                            new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// The field name and the identifier both start "Canada Central", while the label reads
        /// "Saskatchewan". Central America shares the -6 hour offset and the null adjustment.
        /// Central Standard Time and Central Standard Time (Mexico) share -6 but carry change
        /// pairs.
        /// </summary>
        public static readonly TimeZoneImp CanadaCentralStandardTime =
            new TimeZoneImp("Canada Central Standard Time",
                            "(UTC-06:00) Saskatchewan",
                            new TimeSpan(-6, 0, 0),
                            new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// The -1 hour offset matches Azores above, but this entry is built with the null
        /// adjustment. Comparing offsets alone would therefore treat the two as alike, even though
        /// only Azores carries a change pair.
        /// </summary>
        public static readonly TimeZoneImp CapeVerdeStandardTime = new TimeZoneImp("Cape Verde Standard Time",
                                                                           "(UTC-01:00) Cape Verde Is.",
                                                                           new TimeSpan(-1, 0, 0),
                                                                           new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// This is the +4 hour offset with a Last Sunday pair: 3 at 02:00 with -60, then 10 at
        /// 03:00 with 0. The arguments are the same as those used by the Central European group,
        /// but the offset is three hours larger.
        /// </summary>
        public static readonly TimeZoneImp CaucasusStandardTime = new TimeZoneImp("Caucasus Standard Time",
                                                                          "(UTC+04:00) Yerevan",
                                                                          new TimeSpan(4, 0, 0),
                                                                          new DaylightSavingsTimeAdjustment(
                                                                              new DaylightSavingsTimeChange(3,
                                                                                  DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                                                  new TimeOfDay(2, 0, 0), -60),
                                                                              new DaylightSavingsTimeChange(10,
                                                                                  DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                                                  new TimeOfDay(3, 0, 0), 0)));

        /// <summary>
        /// The field name spells out "Central", but the stored identifier is the abbreviated "Cen.
        /// Australia Standard Time". Matching on the field name's text would miss it. The change
        /// pair (10, First Sunday, 02:00, -60; then 4, First Sunday, 03:00, 0) is the same as AUS
        /// Eastern and Tasmania, while the offset is 570 minutes instead of 600.
        /// </summary>
        public static readonly TimeZoneImp CentralAustraliaStandardTime =
            new TimeZoneImp("Cen. Australia Standard Time",
                            "(UTC+09:30) Adelaide",
                            new TimeSpan(9, 30, 0),
                            new DaylightSavingsTimeAdjustment(
                                new DaylightSavingsTimeChange(10,
                                                              DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.First,
                                                              new TimeOfDay(2, 0, 0),
                                                              -60),
                                new DaylightSavingsTimeChange(4,
                                                              DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.First,
                                                              new TimeOfDay(3, 0, 0),
                                                              0)));

        /// <summary>
        /// The -6 hour offset goes with the null adjustment, the same as Canada Central. Both
        /// entries give TimeSpan(-6, 0, 0), -360 minutes, so only their identifier and label
        /// differ.
        /// </summary>
        public static readonly TimeZoneImp CentralAmericaStandardTime =
            new TimeZoneImp("Central America Standard Time",
                            "(UTC-06:00) Central America",
                            new TimeSpan(-6, 0, 0),
                            new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// TimeSpan(6, 0, 0) gives the same 360 minutes as Bangladesh and Ekaterinburg. None of the
        /// three carries a change pair.
        /// </summary>
        public static readonly TimeZoneImp CentralAsiaStandardTime = new TimeZoneImp("Central Asia Standard Time",
                                                                      "(UTC+06:00) Astana",
                                                                      new TimeSpan(6, 0, 0),
                                                                      new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// The change pair is the same as Bahia's (Last Saturday of 10 and of 2, each at 23:59:59),
        /// but the offset is -4 hours, or -240 minutes, rather than -3. Paraguay and Pacific SA
        /// share this -4 offset with differently built Saturday rules.
        /// </summary>
        public static readonly TimeZoneImp CentralBrazilianStandardTime =
            new TimeZoneImp("Central Brazilian Standard Time",
                            "(UTC-04:00) Cuiaba",
                            new TimeSpan(-4, 0, 0),
                            new DaylightSavingsTimeAdjustment(
                                new DaylightSavingsTimeChange(10,
                                                              DayOfWeek.Saturday,
                                 DayOccurrenceInMonth.Last,
                                                              new TimeOfDay(23, 59, 59),
                                                              -60),
                                new DaylightSavingsTimeChange(2,
                                                              DayOfWeek.Saturday,
                                 DayOccurrenceInMonth.Last,
                                                              new TimeOfDay(23, 59, 59),
                                                              0)));

        /// <summary>
        /// The +1 hour offset with Last Sunday changes: 3 at 02:00 with -60, then 10 at 03:00 with
        /// 0. Central European, Romance and W. Europe pass the exact same arguments. These four
        /// entries are separate object graphs that differ only in their strings.
        /// </summary>
        public static readonly TimeZoneImp CentralEuropeStandardTime =
            new TimeZoneImp("Central Europe Standard Time",
                            "(UTC+01:00) Belgrade, Bratislava, Budapest, Ljubljana, Prague",
                            new TimeSpan(1, 0, 0),
                            new DaylightSavingsTimeAdjustment(
                                new DaylightSavingsTimeChange(3,
                                                              DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                              new TimeOfDay(2, 0, 0),
                                                              -60),
                                new DaylightSavingsTimeChange(10,
                                                              DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                              new TimeOfDay(3, 0, 0),
                                                              0)));

        /// <summary>
        /// Every constructor argument except the identifier and label matches Central Europe above.
        /// The identifiers differ only by the trailing "an" in "European", so string matching must
        /// be exact to keep the Belgrade group apart from the Warsaw group.
        /// </summary>
        public static readonly TimeZoneImp CentralEuropeanStandardTime =
            new TimeZoneImp("Central European Standard Time",
                            "(UTC+01:00) Sarajevo, Skopje, Warsaw, Zagreb",
                            new TimeSpan(1, 0, 0),
                            new DaylightSavingsTimeAdjustment(
                                new DaylightSavingsTimeChange(3,
                                                              DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                              new TimeOfDay(2, 0, 0),
                                                              -60),
                                new DaylightSavingsTimeChange(10,
                                                              DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                              new TimeOfDay(3, 0, 0),
                                                              0)));

        /// <summary>
        /// TimeSpan(11, 0, 0) is 660 minutes. Vladivostok is the only other entry at +11, and it
        /// too has no change pair.
        /// </summary>
        public static readonly TimeZoneImp CentralPacificStandardTime =
            new TimeZoneImp("Central Pacific Standard Time",
                            "(UTC+11:00) Solomon Is., New Caledonia",
                            new TimeSpan(11, 0, 0),
                            new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// Same offset as Canada Central and Central America (-360 minutes), but this one carries
        /// the change pair used by Alaskan: 3, Second Sunday, 02:00, -60, then 11, First Sunday,
        /// 02:00, 0.
        /// </summary>
        public static readonly TimeZoneImp CentralStandardTime = new TimeZoneImp("Central Standard Time",
                                                                      "(UTC-06:00) Central Time (US & Canada)",
                                                                      new TimeSpan(-6, 0, 0),
                                                                      new DaylightSavingsTimeAdjustment(
                                                                          new DaylightSavingsTimeChange(3,
                                                                              DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Second,
                                                                              new TimeOfDay(2, 0, 0),
                                                                              -60),
                                                                          new DaylightSavingsTimeChange(11,
                                                                              DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.First,
                                                                              new TimeOfDay(2, 0, 0), 0)));

        /// <summary>
        /// Compared with Central Standard Time above, the offset is the same but every rule
        /// argument except the weekday and time differs. Here it is 4 with First Sunday, then 10
        /// with Last Sunday, both at 02:00. Mountain (Mexico) and Pacific (Mexico) reuse this pair.
        /// </summary>
        public static readonly TimeZoneImp CentralStandardTimeMexico =
            new TimeZoneImp("Central Standard Time (Mexico)",
                            "(UTC-06:00) Guadalajara, Mexico City, Monterrey",
                            new TimeSpan(-6, 0, 0),
                            new DaylightSavingsTimeAdjustment(
                                new DaylightSavingsTimeChange(4,
                                                              DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.First,
                                                              new TimeOfDay(2, 0, 0),
                                                              -60),
                                new DaylightSavingsTimeChange(10,
                                                              DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                              new TimeOfDay(2, 0, 0), 0)));

        /// <summary>
        /// TimeSpan(8, 0, 0) is 480 minutes. North Asia, Singapore, Taipei, Ulaanbaatar and W.
        /// Australia share this offset, and none of these six entries carries a change pair.
        /// </summary>
        public static readonly TimeZoneImp ChinaStandardTime = new TimeZoneImp("China Standard Time",
                                                                       "(UTC+08:00) Beijing, Chongqing, Hong Kong, Urumqi",
                                                                       new TimeSpan(8, 0, 0),
                                                                       new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// -12 hours, or -720 minutes, is the most negative offset in the table. The largest is +13
        /// on Samoa and Tonga, so offsets here span 25 hours from end to end.
        /// </summary>
        public static readonly TimeZoneImp DatelineStandardTime = new TimeZoneImp("Dateline Standard Time",
                                                                       "(UTC-12:00) International Date Line West",
                                                                       new TimeSpan(-12, 0, 0),
                                                                       new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// The identifier abbreviates to "E. Africa" while the field name spells out "EastAfrica".
        /// The +3 hour offset and null adjustment are the same as Arab, Arabic and Kaliningrad.
        /// </summary>
        public static readonly TimeZoneImp EastAfricaStandardTime = new TimeZoneImp("E. Africa Standard Time",
                                                                        "(UTC+03:00) Nairobi",
                                                                        new TimeSpan(3, 0, 0),
                                                                        new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// The identifier is "E. Australia Standard Time". The 600-minute offset comes with the
        /// null adjustment here, whereas AUS Eastern and Tasmania pair the same offset with a
        /// change pair, and West Pacific and Yakutsk match this entry exactly apart from strings.
        /// </summary>
        public static readonly TimeZoneImp EastAustraliaStandardTime = new TimeZoneImp("E. Australia Standard Time",
                                                                           "(UTC+10:00) Brisbane",
                                                                           new TimeSpan(10, 0, 0),
                                                                           new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// This entry is at +2 hours with Last Sunday changes at 02:00 and 03:00. FLE, GTB and
        /// Turkey share the +2 offset and the Last Sunday pattern but use 03:00 and 04:00. The
        /// times are the only argument separating those groups.
        /// </summary>
        public static readonly TimeZoneImp EastEuropeStandardTime = new TimeZoneImp("E. Europe Standard Time",
                                                                         "(UTC+02:00) Nicosia",
                                                                         new TimeSpan(2, 0, 0),
                                                                         new DaylightSavingsTimeAdjustment(
                                                                             new DaylightSavingsTimeChange(3,
                                                                                 DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                                                 new TimeOfDay(2, 0, 0), -60),
                                                                             new DaylightSavingsTimeChange(10,
                                                                                 DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                                                 new TimeOfDay(3, 0, 0), 0)));

        /// <summary>
        /// The identifier is "E. South America Standard Time". Its rule arguments are those of
        /// Bahia (Last Saturday of 10 then of 2, both 23:59:59), and the -3 hour offset is also
        /// Bahia's, so the two entries differ only in their strings.
        /// </summary>
        public static readonly TimeZoneImp EastSouthAmericaStandardTime =
            new TimeZoneImp("E. South America Standard Time",
                            "(UTC-03:00) Brasilia",
                            new TimeSpan(-3, 0, 0),
                            new DaylightSavingsTimeAdjustment(
                                new DaylightSavingsTimeChange(10,
                                    DayOfWeek.Saturday,
                                 DayOccurrenceInMonth.Last,
                                    new TimeOfDay(23, 59, 59), -60),
                                new DaylightSavingsTimeChange(2,
                                    DayOfWeek.Saturday,
                                 DayOccurrenceInMonth.Last,
                                    new TimeOfDay(23, 59, 59), 0)));

        /// <summary>
        /// This entry uses -5 hours, or -300 minutes, with the change pair shared by the
        /// US-labelled entries. US Eastern Standard Time repeats every argument except the strings.
        /// SA Pacific shares the offset with no change pair.
        /// </summary>
        public static readonly TimeZoneImp EasternStandardTime = new TimeZoneImp("Eastern Standard Time",
                                                                      "(UTC-05:00) Eastern Time (US & Canada)",
                                                                      new TimeSpan(-5, 0, 0),
                                                                      new DaylightSavingsTimeAdjustment(
                                                                          new DaylightSavingsTimeChange(3,
                                                                              DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Second,
                                                                              new TimeOfDay(2, 0, 0),
                                                                              -60),
                                                                          new DaylightSavingsTimeChange(11,
                                                                              DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.First,
                                                                              new TimeOfDay(2, 0, 0), 0)));

        /// <summary>
        /// The +2 hour offset goes with the null adjustment here. Israel, Jordan, Middle East,
        /// Syria, FLE, GTB, Turkey and E. Europe are all at +2 but carry change pairs. South Africa
        /// is the only other +2 entry without one.
        /// </summary>
        public static readonly TimeZoneImp EgyptStandardTime = new TimeZoneImp("Egypt Standard Time",
                                                                       "(UTC+02:00) Cairo",
                                                                       new TimeSpan(2, 0, 0),
                                                                       new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// TimeSpan(6, 0, 0) matches the "+06:00" label, the same offset as Bangladesh and Central
        /// Asia.
        /// </summary>
        public static readonly TimeZoneImp EkaterinburgStandardTime = new TimeZoneImp("Ekaterinburg Standard Time",
                                                                          "(UTC+06:00) Ekaterinburg",
                                                                          new TimeSpan(6, 0, 0),
                                                                          new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// The first change is 10, Last Sunday, 02:00, -60, and the second is 1, Last Sunday,
        /// 03:00, 0. A leading integer of 1 is the smallest used by any change in the table; the
        /// largest is 11. Kamchatka, Magadan, New Zealand and UTC+12 also sit at 720 minutes.
        /// </summary>
        public static readonly TimeZoneImp FijiStandardTime = new TimeZoneImp("Fiji Standard Time",
                                                                      "(UTC+12:00) Fiji",
                                                                      new TimeSpan(12, 0, 0),
                                                                      new DaylightSavingsTimeAdjustment(
                                                                          new DaylightSavingsTimeChange(10,
                                                                                 DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                                              new TimeOfDay(2, 0, 0),
                                                                              -60),
                                                                          new DaylightSavingsTimeChange(1,
                                                                              DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                                              new TimeOfDay(3, 0, 0), 0)));

        /// <summary>
        /// The identifier is the three-letter "FLE Standard Time", and the field name keeps it as
        /// is. Its Last Sunday changes sit at 03:00 and 04:00, one hour later than the Central
        /// European group, with the +2 hour offset matching GTB and Turkey.
        /// </summary>
        public static readonly TimeZoneImp FLEStandardTime = new TimeZoneImp("FLE Standard Time",
                                                                     "(UTC+02:00) Helsinki, Kyiv, Riga, Sofia, Tallinn, Vilnius",
                                                                     new TimeSpan(2, 0, 0),
                                                                     new DaylightSavingsTimeAdjustment(
                                                                         new DaylightSavingsTimeChange(3,
                                                                             DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                                             new TimeOfDay(3, 0, 0), -60),
                                                                         new DaylightSavingsTimeChange(10,
                                                                             DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                                             new TimeOfDay(4, 0, 0), 0)));

        /// <summary>
        /// +4 hours with no change pair, the same build as Arabian, Mauritius and Russian.
        /// </summary>
        public static readonly TimeZoneImp GeorgianStandardTime = new TimeZoneImp("Georgian Standard Time",
                                                                      "(UTC+04:00) Tbilisi",
                                                                      new TimeSpan(4, 0, 0),
                                                                      new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// TimeSpan(0, 0, 0) is zero, the same value as TimeSpan.Zero. Even so, this entry carries
        /// a change pair at 01:00 and 02:00 on the Last Sunday of 3 and 10. UTC, Greenwich and
        /// Morocco also have zero offset but take the null adjustment.
        /// </summary>
        public static readonly TimeZoneImp GMTStandardTime = new TimeZoneImp("GMT Standard Time",
                                                                     "(UTC) Dublin, Edinburgh, Lisbon, London",
                                                                     new TimeSpan(0, 0, 0),
                                                                     new DaylightSavingsTimeAdjustment(
                                                                         new DaylightSavingsTimeChange(3,
                                                                             DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                                             new TimeOfDay(1, 0, 0), -60),
                                                                         new DaylightSavingsTimeChange(10,
                                                                             DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                                             new TimeOfDay(2, 0, 0), 0)));

        /// <summary>
        /// Both changes use the Last Saturday: 3 at 22:00 with -60, then 10 at 23:00 with 0. The
        /// Saturday weekday combined with 3 and 10 appears in this entry and in Middle East, but
        /// the times differ.
        /// </summary>
        public static readonly TimeZoneImp GreenlandStandardTime = new TimeZoneImp("Greenland Standard Time",
                                                                        "(UTC-03:00) Greenland",
                                                                        new TimeSpan(-3, 0, 0),
                                                                        new DaylightSavingsTimeAdjustment(
                                                                            new DaylightSavingsTimeChange(3,
                                                                                 DayOfWeek.Saturday,
                                 DayOccurrenceInMonth.Last,
                                                                                new TimeOfDay(22, 0, 0),
                                                                                -60),
                                                                            new DaylightSavingsTimeChange(10,
                                                                                 DayOfWeek.Saturday,
                                 DayOccurrenceInMonth.Last,
                                                                                new TimeOfDay(23, 0, 0),
                                                                                0)));

        /// <summary>
        /// Zero offset with the null adjustment, built the same way as UTC apart from the strings.
        /// </summary>
        public static readonly TimeZoneImp GreenwichStandardTime = new TimeZoneImp("Greenwich Standard Time",
                                                                       "(UTC) Monrovia, Reykjavik",
                                                                       new TimeSpan(0, 0, 0),
                                                                       new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// The identifier is "GTB Standard Time". The +2 hour offset and the Last Sunday changes at
        /// 03:00 and 04:00 match FLE and Turkey, so these three entries share every numeric and
        /// rule argument.
        /// </summary>
        public static readonly TimeZoneImp GTBStandardTime = new TimeZoneImp("GTB Standard Time",
                                                                     "(UTC+02:00) Athens, Bucharest",
                                                                     new TimeSpan(2, 0, 0),
                                                                     new DaylightSavingsTimeAdjustment(
                                                                         new DaylightSavingsTimeChange(3,
                                                                             DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                                             new TimeOfDay(3, 0, 0), -60),
                                                                         new DaylightSavingsTimeChange(10,
                                                                             DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                                             new TimeOfDay(4, 0, 0), 0)));

        /// <summary>
        /// -10 hours, or -600 minutes, appears only here in the table.
        /// </summary>
        public static readonly TimeZoneImp HawaiianStandardTime = new TimeZoneImp("Hawaiian Standard Time",
                                                                      "(UTC-10:00) Hawaii",
                                                                      new TimeSpan(-10, 0, 0),
                                                                      new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// TimeSpan(5, 30, 0) is 330 minutes. Sri Lanka uses the same offset and the null
        /// adjustment, so the two differ only in their strings.
        /// </summary>
        public static readonly TimeZoneImp IndiaStandardTime = new TimeZoneImp("India Standard Time",
                                                                       "(UTC+05:30) Chennai, Kolkata, Mumbai, New Delhi",
                                                                       new TimeSpan(5, 30, 0),
                                                                       new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// TimeSpan(3, 30, 0) is 210 minutes. The two changes name different weekdays: Last
        /// Saturday of 3, then Last Monday of 9, both at 23:59:59. Code that reads the rules must
        /// take the weekday from each change, not from the pair as a whole.
        /// </summary>
        public static readonly TimeZoneImp IranStandardTime = new TimeZoneImp("Iran Standard Time",
                                                                      "(UTC+03:30) Tehran",
                                                                      new TimeSpan(3, 30, 0),
                                                                      new DaylightSavingsTimeAdjustment(
                                                                          new DaylightSavingsTimeChange(3,
                                                                              DayOfWeek.Saturday,
                                 DayOccurrenceInMonth.Last,
                                                                              new TimeOfDay(23, 59, 59), -60),
                                                                          new DaylightSavingsTimeChange(9,
                                                                              DayOfWeek.Monday,
                                 DayOccurrenceInMonth.Last,
                                                                              new TimeOfDay(23, 59, 59), 0)));

        /// <summary>
        /// This entry mixes weekdays too: Last Friday of 3 with -60, then Last Sunday of 9 with 0.
        /// Both changes are at 02:00, so unlike the European entries the two times are equal.
        /// </summary>
        public static readonly TimeZoneImp IsraelStandardTime = new TimeZoneImp("Israel Standard Time",
                                                                        "(UTC+02:00) Jerusalem",
                                                                        new TimeSpan(2, 0, 0),
                                                                        new DaylightSavingsTimeAdjustment(
                                                                            new DaylightSavingsTimeChange(3,
                                                                                DayOfWeek.Friday,
                                 DayOccurrenceInMonth.Last,
                                                                                new TimeOfDay(2, 0, 0), -60),
                                                                            new DaylightSavingsTimeChange(9,
                                                                                DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                                                new TimeOfDay(2, 0, 0), 0)));

        /// <summary>
        /// Last Thursday of 3 at 23:59:59 with -60, then Last Friday of 10 at 01:00 with 0. The
        /// weekdays and times both differ between the two changes.
        /// </summary>
        public static readonly TimeZoneImp JordanStandardTime = new TimeZoneImp("Jordan Standard Time",
                                                                        "(UTC+02:00) Amman",
                                                                        new TimeSpan(2, 0, 0),
                                                                        new DaylightSavingsTimeAdjustment(
                                                                            new DaylightSavingsTimeChange(3,
                                                                                DayOfWeek.Thursday,
                                 DayOccurrenceInMonth.Last,
                                                                                new TimeOfDay(23, 59, 59), -60),
                                                                            new DaylightSavingsTimeChange(10,
                                                                                DayOfWeek.Friday,
                                 DayOccurrenceInMonth.Last,
                                                                                new TimeOfDay(1, 0, 0), 0)));

        /// <summary>
        /// The label lists two places at "+03:00", and the offset is 180 minutes with no change
        /// pair, the same build as Arab, Arabic and E. Africa.
        /// </summary>
        public static readonly TimeZoneImp KaliningradStandardTime = new TimeZoneImp("Kaliningrad Standard Time",
                                                                          "(UTC+03:00) Kaliningrad, Minsk",
                                                                          new TimeSpan(3, 0, 0),
                                                                          new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// This is the +12 hour offset with a Last Sunday pair at 02:00 and 03:00 on 3 and 10.
        /// Magadan and UTC+12 share the 720-minute offset with no pair, while Fiji and New Zealand
        /// carry different pairs at the same offset.
        /// </summary>
        public static readonly TimeZoneImp KamchatkaStandardTime = new TimeZoneImp("Kamchatka Standard Time",
                                                                       "(UTC+12:00) Petropavlovsk-Kamchatsky - Old",
                                                                       new TimeSpan(12, 0, 0),
                                                                       new DaylightSavingsTimeAdjustment(
                                                                           new DaylightSavingsTimeChange(3,
                                                                               DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                                               new TimeOfDay(2, 0, 0), -60),
                                                                           new DaylightSavingsTimeChange(10,
                                                                               DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                                               new TimeOfDay(3, 0, 0), 0)));

        /// <summary>
        /// TimeSpan(9, 0, 0) is 540 minutes. North Asia East and Tokyo match it, all three with the
        /// null adjustment.
        /// </summary>
        public static readonly TimeZoneImp KoreaStandardTime = new TimeZoneImp("Korea Standard Time",
                                                                       "(UTC+09:00) Seoul",
                                                                       new TimeSpan(9, 0, 0),
                                                                       new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// +12 hours with no change pair, unlike Kamchatka just above, which has the same offset
        /// and a pair.
        /// </summary>
        public static readonly TimeZoneImp MagadanStandardTime = new TimeZoneImp("Magadan Standard Time",
                                                                     "(UTC+12:00) Magadan",
                                                                     new TimeSpan(12, 0, 0),
                                                                     new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// +4 hours with the null adjustment, built like Arabian, Georgian and Russian.
        /// </summary>
        public static readonly TimeZoneImp MauritiusStandardTime = new TimeZoneImp("Mauritius Standard Time",
                                                                       "(UTC+04:00) Port Louis",
                                                                       new TimeSpan(4, 0, 0),
                                                                       new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// This is -2 hours with Last Sunday changes on 3 and 9, both at 02:00. UTC-02 further down
        /// has the same -120-minute offset but the null adjustment.
        /// </summary>
        public static readonly TimeZoneImp MidAtlanticStandardTime = new TimeZoneImp("Mid-Atlantic Standard Time",
                                                                         "(UTC-02:00) Mid-Atlantic",
                                                                         new TimeSpan(-2, 0, 0),
                                                                         new DaylightSavingsTimeAdjustment(
                                                                             new DaylightSavingsTimeChange(3,
                                                                                 DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                                                 new TimeOfDay(2, 0, 0), -60),
                                                                             new DaylightSavingsTimeChange(9,
                                                                                 DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                                                 new TimeOfDay(2, 0, 0), 0)));

        /// <summary>
        /// Last Saturday of 3 and of 10, both at 23:59:59. The weekday and time match Bahia's
        /// style, but the leading integers run ascending (3 then 10) instead of descending.
        /// </summary>
        public static readonly TimeZoneImp MiddleEastStandardTime =
            new TimeZoneImp("Middle East Standard Time",
                            "(UTC+02:00) Beirut",
                            new TimeSpan(2, 0, 0),
                            new DaylightSavingsTimeAdjustment(
                                new DaylightSavingsTimeChange(3,
                                    DayOfWeek.Saturday,
                                 DayOccurrenceInMonth.Last,
                                                               new TimeOfDay(23, 59, 59), -60),
                                new DaylightSavingsTimeChange(10,
                                    DayOfWeek.Saturday,
                                 DayOccurrenceInMonth.Last,
                                                               new TimeOfDay(23, 59, 59), 0)));

        /// <summary>
        /// The two changes use different occurrences: 10 with the First Sunday, then 3 with the
        /// Second Sunday, both at 02:00. As in other entries with a larger first integer, the pair
        /// is not in ascending order.
        /// </summary>
        public static readonly TimeZoneImp MontevideoStandardTime = new TimeZoneImp("Montevideo Standard Time",
                                                                        "(UTC-03:00) Montevideo",
                                                                        new TimeSpan(-3, 0, 0),
                                                                        new DaylightSavingsTimeAdjustment(
                                                                            new DaylightSavingsTimeChange(10,
                                                                                 DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.First,
                                                                                new TimeOfDay(2, 0, 0),
                                                                                -60),
                                                                            new DaylightSavingsTimeChange(3,
                                                                                 DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Second,
                                                                                new TimeOfDay(2, 0, 0),
                                                                                0)));

        /// <summary>
        /// Zero offset with no change pair, the same as UTC and Greenwich, and unlike GMT Standard
        /// Time, which has zero offset but carries a pair.
        /// </summary>
        public static readonly TimeZoneImp MoroccoStandardTime = new TimeZoneImp("Morocco Standard Time",
                                                                     "(UTC) Casablanca",
                                                                     new TimeSpan(0, 0, 0),
                                                                     new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// -7 hours, or -420 minutes, with the change pair shared by the US-labelled entries. US
        /// Mountain shares the offset with the null adjustment, so only this one carries the 3 and
        /// 11 pair.
        /// </summary>
        public static readonly TimeZoneImp MountainStandardTime = new TimeZoneImp("Mountain Standard Time",
                                                                       "(UTC-07:00) Mountain Time (US & Canada)",
                                                                       new TimeSpan(-7, 0, 0),
                                                                       new DaylightSavingsTimeAdjustment(
                                                                           new DaylightSavingsTimeChange(3,
                                                                               DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Second,
                                                                               new TimeOfDay(2, 0, 0),
                                                                               -60),
                                                                           new DaylightSavingsTimeChange(11,
                                                                               DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.First,
                                                                               new TimeOfDay(2, 0, 0), 0)));

        /// <summary>
        /// The change pair here is Central (Mexico)'s: 4 with the First Sunday, then 10 with the
        /// Last Sunday, both at 02:00. The offset is -7 hours, one hour west of that entry.
        /// </summary>
        public static readonly TimeZoneImp MountainStandardTimeMexico =
            new TimeZoneImp("Mountain Standard Time (Mexico)",
                            "(UTC-07:00) Chihuahua, La Paz, Mazatlan",
                            new TimeSpan(-7, 0, 0),
                            new DaylightSavingsTimeAdjustment(
                                new DaylightSavingsTimeChange(4,
                                                              DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.First,
                                                              new TimeOfDay(2, 0, 0),
                                                              -60),
                                new DaylightSavingsTimeChange(10,
                                                              DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                              new TimeOfDay(2, 0, 0), 0)));

        /// <summary>
        /// TimeSpan(6, 30, 0) is 390 minutes, which agrees with "+06:30". No other entry uses this
        /// offset.
        /// </summary>
        public static readonly TimeZoneImp MyanmarStandardTime = new TimeZoneImp("Myanmar Standard Time",
                                                                     "(UTC+06:30) Yangon (Rangoon)",
                                                                     new TimeSpan(6, 30, 0),
                                                                     new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// The identifier abbreviates to "N. Central Asia Standard Time". Its +7 hour offset and
        /// null adjustment match SE Asia, and the two differ only in their strings.
        /// </summary>
        public static readonly TimeZoneImp NorthCentralAsiaStandardTime =
            new TimeZoneImp("N. Central Asia Standard Time",
                            "(UTC+07:00) Novosibirsk",
                            new TimeSpan(7, 0, 0),
                            new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// This is +1 hour with a First Sunday pair: 9 at 02:00 with -60, then 4 at 02:00 with 0.
        /// Unlike the other +1 entries, the first integer is larger than the second and both times
        /// are equal.
        /// </summary>
        public static readonly TimeZoneImp NamibiaStandardTime = new TimeZoneImp("Namibia Standard Time",
                                                                     "(UTC+01:00) Windhoek",
                                                                     new TimeSpan(1, 0, 0),
                                                                     new DaylightSavingsTimeAdjustment(
                                                                         new DaylightSavingsTimeChange(9,
                                                                             DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.First,
                                                                             new TimeOfDay(2, 0, 0), -60),
                                                                         new DaylightSavingsTimeChange(4,
                                                                             DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.First,
                                                                             new TimeOfDay(2, 0, 0), 0)));

        /// <summary>
        /// TimeSpan(5, 45, 0) is 345 minutes. This is the only entry whose minutes argument is 45;
        /// every other non-zero minutes value is 30 or -30.
        /// </summary>
        public static readonly TimeZoneImp NepalStandardTime = new TimeZoneImp("Nepal Standard Time",
                                                                       "(UTC+05:45) Kathmandu",
                                                                       new TimeSpan(5, 45, 0),
                                                                       new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// The occurrences differ between the changes: 9 with the Last Sunday at 02:00 and -60,
        /// then 4 with the First Sunday at 03:00 and 0. The offset of 720 minutes is shared with
        /// Fiji, Kamchatka, Magadan and UTC+12.
        /// </summary>
        public static readonly TimeZoneImp NewZealandStandardTime = new TimeZoneImp("New Zealand Standard Time",
                                                                        "(UTC+12:00) Auckland, Wellington",
                                                                        new TimeSpan(12, 0, 0),
                                                                        new DaylightSavingsTimeAdjustment(
                                                                            new DaylightSavingsTimeChange(9,
                                                                                 DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                                                new TimeOfDay(2, 0, 0),
                                                                                -60),
                                                                            new DaylightSavingsTimeChange(4,
                                                                                 DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.First,
                                                                                new TimeOfDay(3, 0, 0),
                                                                                0)));

        /// <summary>
        /// TimeSpan adds its hours and minutes arguments together, so both must carry the sign.
        /// (-3, -30, 0) is -210 minutes, which matches "-03:30", while (-3, 30, 0) would be -150
        /// minutes, or -02:30. The change pair is the one shared by the US-labelled entries.
        /// </summary>
        public static readonly TimeZoneImp NewfoundlandStandardTime = new TimeZoneImp("Newfoundland Standard Time",
                                                                          "(UTC-03:30) Newfoundland",
                                                                          new TimeSpan(-3, -30, 0),
                                                                          new DaylightSavingsTimeAdjustment(
                                                                              new DaylightSavingsTimeChange(3,
                                                                                 DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Second,
                                                                                  new TimeOfDay(2, 0, 0),
                                                                                  -60),
                                                                              new DaylightSavingsTimeChange(11,
                                                                                DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.First,
                                                                                  new TimeOfDay(2, 0, 0), 0)));

        /// <summary>
        /// The field name reads NorthAsiaEast, while the label names Irkutsk. The +9 hour offset
        /// and null adjustment match Korea and Tokyo.
        /// </summary>
        public static readonly TimeZoneImp NorthAsiaEastStandardTime =
            new TimeZoneImp("North Asia East Standard Time",
                            "(UTC+09:00) Irkutsk",
                            new TimeSpan(9, 0, 0),
                            new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// +8 hours with no change pair. This entry is one of six at 480 minutes, none of which
        /// carries a pair.
        /// </summary>
        public static readonly TimeZoneImp NorthAsiaStandardTime =
            new TimeZoneImp("North Asia Standard Time",
                            "(UTC+08:00) Krasnoyarsk",
                            new TimeSpan(8, 0, 0),
                            new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// Both changes use the Second Saturday at 23:59:59: 10 with -60, then 3 with 0. Paraguay
        /// shares the -4 hour offset and the Saturday and 23:59:59 choice but uses the First
        /// Saturday with 10 and 4.
        /// </summary>
        public static readonly TimeZoneImp PacificSAStandardTime = new TimeZoneImp("Pacific SA Standard Time",
                                                                       "(UTC-04:00) Santiago",
                                                                       new TimeSpan(-4, 0, 0),
                                                                       new DaylightSavingsTimeAdjustment(
                                                                           new DaylightSavingsTimeChange(10,
                                                                               DayOfWeek.Saturday,
                                 DayOccurrenceInMonth.Second,
                                                                               new TimeOfDay(23, 59, 59),
                                                                               -60),
                                                                           new DaylightSavingsTimeChange(3,
                                                                               DayOfWeek.Saturday,
                                 DayOccurrenceInMonth.Second,
                                                                               new TimeOfDay(23, 59, 59), 0)));

        /// <summary>
        /// Compact layout, but the arguments are the same as Alaskan's pair: 3, Second Sunday,
        /// 02:00, -60, then 11, First Sunday, 02:00, 0. The offset is -8 hours, or -480 minutes.
        /// </summary>
        public static readonly TimeZoneImp PacificStandardTime = new TimeZoneImp("Pacific Standard Time",
                                                                      "(UTC-08:00) Pacific Time (US & Canada)",
                                                                      new TimeSpan(-8, 0, 0),                                                                  
            new DaylightSavingsTimeAdjustment(
            new DaylightSavingsTimeChange(3, DayOfWeek.Sunday, DayOccurrenceInMonth.Second, new TimeOfDay(2, 0, 0), -60),
            new DaylightSavingsTimeChange(11, DayOfWeek.Sunday, DayOccurrenceInMonth.First, new TimeOfDay(2, 0, 0), 0)));
                                                                          
        /// <summary>
        /// The -8 hour offset matches Pacific Standard Time above, while the change pair is the one
        /// shared by the Mexico entries (4, First Sunday; 10, Last Sunday; both 02:00). This makes
        /// it the only entry combining that pair with -8.
        /// </summary>
        public static readonly TimeZoneImp PacificStandardTimeMexico =
            new TimeZoneImp("Pacific Standard Time (Mexico)",
                            "(UTC-08:00) Baja California",
                            new TimeSpan(-8, 0, 0),
                            new DaylightSavingsTimeAdjustment(
                                new DaylightSavingsTimeChange(4,
                                                              DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.First,
                                                              new TimeOfDay(2, 0, 0),
                                                              -60),
                                new DaylightSavingsTimeChange(10,
                                                              DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                              new TimeOfDay(2, 0, 0), 0)));

        /// <summary>
        /// TimeSpan(5, 0, 0) is 300 minutes. West Asia uses the same offset and also has no change
        /// pair.
        /// </summary>
        public static readonly TimeZoneImp PakistanStandardTime = new TimeZoneImp("Pakistan Standard Time",
                                                                      "(UTC+05:00) Islamabad, Karachi",
                                                                      new TimeSpan(5, 0, 0),
                                                                      new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// Both changes use the First Saturday at 23:59:59, with leading integers 10 and then 4.
        /// Only this entry uses the First occurrence with Saturday in both changes.
        /// </summary>
        public static readonly TimeZoneImp ParaguayStandardTime = new TimeZoneImp("Paraguay Standard Time",
                                                                      "(UTC-04:00) Asuncion",
                                                                      new TimeSpan(-4, 0, 0),
                                                                      new DaylightSavingsTimeAdjustment(
                                                                          new DaylightSavingsTimeChange(10,
                                                                              DayOfWeek.Saturday,
                                 DayOccurrenceInMonth.First,
                                                                              new TimeOfDay(23, 59, 59), -60),
                                                                          new DaylightSavingsTimeChange(4,
                                                                              DayOfWeek.Saturday,
                                 DayOccurrenceInMonth.First,
                                                                              new TimeOfDay(23, 59, 59), 0)));

        /// <summary>
        /// +1 hour with Last Sunday changes at 02:00 and 03:00. Central Europe, Central European
        /// and W. Europe pass identical arguments, so these four differ only in their strings.
        /// </summary>
        public static readonly TimeZoneImp RomanceStandardTime =
            new TimeZoneImp("Romance Standard Time",
                            "(UTC+01:00) Brussels, Copenhagen, Madrid, Paris",
                            new TimeSpan(1, 0, 0),
                            new DaylightSavingsTimeAdjustment(
                                new DaylightSavingsTimeChange(3,
                                                              DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                              new TimeOfDay(2, 0, 0),
                                                              -60),
                                new DaylightSavingsTimeChange(10,
                                                              DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                              new TimeOfDay(3, 0, 0), 0)));

        /// <summary>
        /// The label lists three places at "+04:00", and the offset goes with the null adjustment,
        /// matching Arabian, Georgian and Mauritius.
        /// </summary>
        public static readonly TimeZoneImp RussianStandardTime = new TimeZoneImp("Russian Standard Time",
                                                                     "(UTC+04:00) Moscow, St. Petersburg, Volgograd",
                                                                     new TimeSpan(4, 0, 0),
                                                                     new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// -3 hours with no change pair. Argentina is built the same way, while Bahia, E. South
        /// America, Greenland and Montevideo pair -3 with change rules.
        /// </summary>
        public static readonly TimeZoneImp SAEasternStandardTime = new TimeZoneImp("SA Eastern Standard Time",
                                                                       "(UTC-03:00) Cayenne, Fortaleza",
                                                                       new TimeSpan(-3, 0, 0),
                                                                       new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// -5 hours, or -300 minutes, with the null adjustment. Eastern and US Eastern share the
        /// offset but carry change pairs.
        /// </summary>
        public static readonly TimeZoneImp SAPacificStandardTime = new TimeZoneImp("SA Pacific Standard Time",
                                                                       "(UTC-05:00) Bogota, Lima, Quito",
                                                                       new TimeSpan(-5, 0, 0),
                                                                       new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// -4 hours with the null adjustment, sharing its offset with Atlantic, Central Brazilian,
        /// Paraguay and Pacific SA, all of which carry pairs.
        /// </summary>
        public static readonly TimeZoneImp SAWesternStandardTime = new TimeZoneImp("SA Western Standard Time",
                                                                       "(UTC-04:00) Georgetown, La Paz, Manaus, San Juan",
                                                                       new TimeSpan(-4, 0, 0),
                                                                       new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// TimeOfDay(0, 0, 0) puts the first change at the very start of the Last Sunday of 9, with
        /// -60. The second change is the First Sunday of 4 at 01:00 with 0. The +13 hour offset,
        /// 780 minutes, is the largest in the table, shared only with Tonga.
        /// </summary>
        public static readonly TimeZoneImp SamoaStandardTime = new TimeZoneImp("Samoa Standard Time",
                                                                   "(UTC+13:00) Samoa",
                                                                   new TimeSpan(13, 0, 0),
                                                                   new DaylightSavingsTimeAdjustment(
                                                                       new DaylightSavingsTimeChange(9,
                                                                           DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                                           new TimeOfDay(0, 0, 0), -60),
                                                                       new DaylightSavingsTimeChange(4,
                                                                           DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.First,
                                                                           new TimeOfDay(1, 0, 0), 0)));

        /// <summary>
        /// +7 hours, or 420 minutes, with no change pair, the same build as N. Central Asia.
        /// </summary>
        public static readonly TimeZoneImp SEAsiaStandardTime = new TimeZoneImp("SE Asia Standard Time",
                                                                    "(UTC+07:00) Bangkok, Hanoi, Jakarta",
                                                                    new TimeSpan(7, 0, 0),
                                                                    new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// +8 hours with the null adjustment. The label lists two places, and the numbers match
        /// China Standard Time and the other 480-minute entries.
        /// </summary>
        public static readonly TimeZoneImp SingaporeStandardTime = new TimeZoneImp("Singapore Standard Time",
                                                                       "(UTC+08:00) Kuala Lumpur, Singapore",
                                                                       new TimeSpan(8, 0, 0),
                                                                       new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// +2 hours with no change pair. Egypt is the only other +2 entry built this way.
        /// </summary>
        public static readonly TimeZoneImp SouthAfricaStandardTime = new TimeZoneImp("South Africa Standard Time",
                                                                         "(UTC+02:00) Harare, Pretoria",
                                                                         new TimeSpan(2, 0, 0),
                                                                         new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// TimeSpan(5, 30, 0) is 330 minutes, the same offset as India, with the null adjustment.
        /// </summary>
        public static readonly TimeZoneImp SriLankaStandardTime = new TimeZoneImp("Sri Lanka Standard Time",
                                                                      "(UTC+05:30) Sri Jayawardenepura",
                                                                      new TimeSpan(5, 30, 0),
                                                                      new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// Both changes use Thursday at 23:59:59 but with different occurrences: 4 with the First
        /// Thursday and -60, then 10 with the Last Thursday and 0.
        /// </summary>
        public static readonly TimeZoneImp SyriaStandardTime = new TimeZoneImp("Syria Standard Time",
                                                                    "(UTC+02:00) Damascus",
                                                                    new TimeSpan(2, 0, 0),
                                                                    new DaylightSavingsTimeAdjustment(
                                                                        new DaylightSavingsTimeChange(4,
                                                                            DayOfWeek.Thursday,
                                 DayOccurrenceInMonth.First,
                                                                            new TimeOfDay(23, 59, 59), -60),
                                                                        new DaylightSavingsTimeChange(10,
                                                                            DayOfWeek.Thursday,
                                 DayOccurrenceInMonth.Last,
                                                                            new TimeOfDay(23, 59, 59), 0)));

        /// <summary>
        /// +8 hours with the null adjustment, one of the six 480-minute entries.
        /// </summary>
        public static readonly TimeZoneImp TaipeiStandardTime = new TimeZoneImp("Taipei Standard Time",
                                                                        "(UTC+08:00) Taipei",
                                                                        new TimeSpan(8, 0, 0),
                                                                        new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// The change pair is the same as AUS Eastern's, and so is the +10 hour offset. The two
        /// entries differ only in identifier and label, and each still builds its own adjustment
        /// objects.
        /// </summary>
        public static readonly TimeZoneImp TasmaniaStandardTime = new TimeZoneImp("Tasmania Standard Time",
                                                                       "(UTC+10:00) Hobart",
                                                                       new TimeSpan(10, 0, 0),
                                                                       new DaylightSavingsTimeAdjustment(
                                                                           new DaylightSavingsTimeChange(10,
                                                                               DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.First,
                                                                               new TimeOfDay(2, 0, 0), -60),
                                                                           new DaylightSavingsTimeChange(4,
                                                                               DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.First,
                                                                               new TimeOfDay(3, 0, 0), 0)));

        /// <summary>
        /// +9 hours with no change pair. The label lists three places, and the numbers match Korea
        /// and North Asia East.
        /// </summary>
        public static readonly TimeZoneImp TokyoStandardTime = new TimeZoneImp("Tokyo Standard Time",
                                                                    "(UTC+09:00) Osaka, Sapporo, Tokyo",
                                                                    new TimeSpan(9, 0, 0),
                                                                    new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// +13 hours with the null adjustment. Samoa has the same 780-minute offset but carries a
        /// change pair.
        /// </summary>
        public static readonly TimeZoneImp TongaStandardTime = new TimeZoneImp("Tonga Standard Time",
                                                                   "(UTC+13:00) Nuku'alofa",
                                                                   new TimeSpan(13, 0, 0),
                                                                   new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// +2 hours with Last Sunday changes at 03:00 and 04:00, the same arguments as FLE and GTB.
        /// </summary>
        public static readonly TimeZoneImp TurkeyStandardTime = new TimeZoneImp("Turkey Standard Time",
                                                                    "(UTC+02:00) Istanbul",
                                                                    new TimeSpan(2, 0, 0),
                                                                    new DaylightSavingsTimeAdjustment(
                                                                        new DaylightSavingsTimeChange(3,
                                                                            DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                                            new TimeOfDay(3, 0, 0), -60),
                                                                        new DaylightSavingsTimeChange(10,
                                                                            DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                                            new TimeOfDay(4, 0, 0), 0)));

        /// <summary>
        /// +8 hours with the null adjustment, matching the other 480-minute entries.
        /// </summary>
        public static readonly TimeZoneImp UlaanbaatarStandardTime = new TimeZoneImp("Ulaanbaatar Standard Time",
                                                                         "(UTC+08:00) Ulaanbaatar",
                                                                         new TimeSpan(8, 0, 0),
                                                                         new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// Every argument except the identifier and label matches Eastern Standard Time. The
        /// identifier is "US Eastern Standard Time" and the label names Indiana (East), so code
        /// choosing between the two must use the strings.
        /// </summary>
        public static readonly TimeZoneImp USEasternStandardTime = new TimeZoneImp("US Eastern Standard Time",
                                                                       "(UTC-05:00) Indiana (East)",
                                                                       new TimeSpan(-5, 0, 0),
                                                                       new DaylightSavingsTimeAdjustment(
                                                                           new DaylightSavingsTimeChange(3,
                                                                               DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Second,
                                                                               new TimeOfDay(2, 0, 0),
                                                                               -60),
                                                                           new DaylightSavingsTimeChange(11,
                                                                               DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.First,
                                                                               new TimeOfDay(2, 0, 0), 0)));

        /// <summary>
        /// -7 hours with no change pair. Mountain and Mountain (Mexico) share the offset but carry
        /// pairs.
        /// </summary>
        public static readonly TimeZoneImp USMountainStandardTime = new TimeZoneImp("US Mountain Standard Time",
                                                                        "(UTC-07:00) Arizona",
                                                                        new TimeSpan(-7, 0, 0),
                                                                        new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// The identifier is just "UTC". The offset is zero and the adjustment null, the same as
        /// Greenwich and Morocco.
        /// </summary>
        public static readonly TimeZoneImp UTC = new TimeZoneImp("UTC",
                                                     "(UTC) Coordinated Universal Time",
                                                     new TimeSpan(0, 0, 0),
                                                     new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// The field name drops the sign, but the identifier is "UTC+12" and the offset is +720
        /// minutes.
        /// </summary>
        public static readonly TimeZoneImp UTC12 = new TimeZoneImp("UTC+12",
                                                       "(UTC+12:00) Coordinated Universal Time+12",
                                                       new TimeSpan(12, 0, 0),
                                                       new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// The field name UTC02 carries no sign, but the identifier is "UTC-02" and the offset is
        /// TimeSpan(-2, 0, 0), -120 minutes. So the field names UTC12 and UTC02 read alike while
        /// their offsets have opposite signs.
        /// </summary>
        public static readonly TimeZoneImp UTC02 = new TimeZoneImp("UTC-02",
                                                       "(UTC-02:00) Coordinated Universal Time-02",
                                                       new TimeSpan(-2, 0, 0),
                                                       new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// As with UTC02, the field name omits the minus sign: the identifier is "UTC-11" and the
        /// offset is -660 minutes.
        /// </summary>
        public static readonly TimeZoneImp UTC11 = new TimeZoneImp("UTC-11",
                                                       "(UTC-11:00) Coordinated Universal Time-11",
                                                       new TimeSpan(-11, 0, 0),
                                                       new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// Both arguments are negative for the same reason as Newfoundland. TimeSpan(-4, -30, 0) is
        /// -270 minutes, matching "-04:30", whereas (-4, 30, 0) would be -210 minutes.
        /// </summary>
        public static readonly TimeZoneImp VenezuelaStandardTime = new TimeZoneImp("Venezuela Standard Time",
                                                                       "(UTC-04:30) Caracas",
                                                                       new TimeSpan(-4, -30, 0),
                                                                       new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// +11 hours, or 660 minutes, with the null adjustment, the same numbers as Central
        /// Pacific.
        /// </summary>
        public static readonly TimeZoneImp VladivostokStandardTime = new TimeZoneImp("Vladivostok Standard Time",
                                                                         "(UTC+11:00) Vladivostok",
                                                                         new TimeSpan(11, 0, 0),
                                                                         new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// The identifier is abbreviated "W. Australia Standard Time". The +8 hour offset goes with
        /// no change pair.
        /// </summary>
        public static readonly TimeZoneImp WestAustraliaStandardTime =
            new TimeZoneImp("W. Australia Standard Time",
                            "(UTC+08:00) Perth",
                            new TimeSpan(8, 0, 0),
                            new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// +1 hour with the null adjustment. This is the only +1 entry without a change pair;
        /// Namibia and the four Central European entries carry pairs.
        /// </summary>
        public static readonly TimeZoneImp WestCentralAfricaStandardTime =
            new TimeZoneImp("W. Central Africa Standard Time",
                            "(UTC+01:00) West Central Africa",
                            new TimeSpan(1, 0, 0),
                            new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// The identifier abbreviates to "W. Europe Standard Time". The offset and the Last Sunday
        /// changes at 02:00 and 03:00 match Central Europe, Central European and Romance.
        /// </summary>
        public static readonly TimeZoneImp WestEuropeStandardTime = new TimeZoneImp("W. Europe Standard Time",
                                                                        "(UTC+01:00) Amsterdam, Berlin, Bern, Rome, Stockholm, Vienna",
                                                                        new TimeSpan(1, 0, 0),
                                                                        new DaylightSavingsTimeAdjustment(
                                                                            new DaylightSavingsTimeChange(3,
                                                                                DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                                                new TimeOfDay(2, 0, 0), -60),
                                                                            new DaylightSavingsTimeChange(10,
                                                                                DayOfWeek.Sunday,
                                 DayOccurrenceInMonth.Last,
                                                                                new TimeOfDay(3, 0, 0), 0)));

        /// <summary>
        /// +5 hours with no change pair, the same numbers as Pakistan.
        /// </summary>
        public static readonly TimeZoneImp WestAsiaStandardTime = new TimeZoneImp("West Asia Standard Time",
                                                                      "(UTC+05:00) Tashkent",
                                                                      new TimeSpan(5, 0, 0),
                                                                      new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// +10 hours with the null adjustment, matching E. Australia and Yakutsk.
        /// </summary>
        public static readonly TimeZoneImp WestPacificStandardTime = new TimeZoneImp("West Pacific Standard Time",
                                                                         "(UTC+10:00) Guam, Port Moresby",
                                                                         new TimeSpan(10, 0, 0),
                                                                         new NullDaylightSavingsTimeAdjustment());

        /// <summary>
        /// This is the last field in declaration order, so it is the last TimeZoneImp built during
        /// type initialization. +10 hours with no change pair, the same numbers as E. Australia and
        /// West Pacific.
        /// </summary>
        public static readonly TimeZoneImp YakutskStandardTime = new TimeZoneImp("Yakutsk Standard Time",
                                                                     "(UTC+10:00) Yakutsk",
                                                                     new TimeSpan(10, 0, 0),
                                                                     new NullDaylightSavingsTimeAdjustment());
    }
}
