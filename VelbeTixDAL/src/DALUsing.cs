/*
 * Declares an empty internal class with no members.
 */
namespace VelbeTix.DAL
{
    internal class DALUsing
    {
    }
}
