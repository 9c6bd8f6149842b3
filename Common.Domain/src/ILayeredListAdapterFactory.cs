/*
 * Builds an adapter from a list ID, a list name and a list item.
 */
namespace Common.Domain
{
    public interface ILayeredListAdapterFactory<T,U>
    {
        ILayeredListAdapter<T,U> Create(IUID listID, IString listName, T listItem);
    }
}
