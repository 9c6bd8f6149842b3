/*
 * Holds shared category labels that Context subclasses pass to their base constructor, such as the
 * product code and price conversion category.
 */
namespace Common.Domain
{
    public class ContextCategories
    {
        public static readonly IString ProductCodeAndPriceConversionCategory = new NormalString("Product code and price conversion");        
        public static readonly IString TradeAccountConversion = new NormalString("Trade account conversion");
        public static readonly IString UsernameMapping = new NormalString("Username mapping");
        public static readonly IString ApplicationUsage = new NormalString("Application usage");
    }
}
