// The namespace that TradeLeg.cs names in its using directives. No type of it is in this part:
// the pricing and delta strategies that exist, NullPricingStrategy and NullDeltaStrategy, are in
// Markets.Domain.
namespace Markets.Domain.Strategies
{
}
