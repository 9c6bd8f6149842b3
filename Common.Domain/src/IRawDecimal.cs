namespace Common.Domain
{
    /// <summary>
    /// Marks a price in raw (unshifted) form.
    /// </summary>
    public interface IRawDecimal : IDecimal
    {
    }
}
