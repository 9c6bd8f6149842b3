namespace Common.Domain
{
    /// <summary>
    /// Base interface for administrative and view credentials.
    /// </summary>
    public interface ICredential
    {
        string Password
        {
            get;
            set;
        }
    }
}
