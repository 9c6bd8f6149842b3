/*
 * List entry adapter carrying display and value members, plus the ID and name of its list.
 */
namespace Common.Domain
{
    public interface ILayeredListAdapter<T, U>
    {
        T DisplayMember { get; }
        IUID ListID { get; }
        U ValueMember { get; }
        IString ListName { get; }
    }
}
