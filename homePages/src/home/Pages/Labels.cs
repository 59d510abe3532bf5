/*
 * Declares an internal Labels class in home.Pages with no members.
 */
namespace home.Pages
{
    class Labels
    {
        
    }
}
