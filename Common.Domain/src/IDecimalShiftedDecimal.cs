namespace Common.Domain
{
    /// <summary>
    /// Marks a price that is already in shifted (display) form.
    /// </summary>
    public interface IDecimalShiftedDecimal : IDecimal
    {
    }
}
