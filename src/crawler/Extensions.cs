/*
 * Declares an empty class in the crawler namespace; it has no members.
 */
namespace crawler
{
    class Extensions
    {
    }
}
