/*
 * Builds an IDateTime from a System.DateTime and a TimeZoneImp time zone.
 */
using Common.Framework;


namespace Common.Domain
{
    public interface IDateTimeFactory
    {
        IDateTime Create(System.DateTime dateTime, TimeZoneImp timeZone);
    }
}
