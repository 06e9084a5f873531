/*
 * Authorization gate for tree item data; Check accepts every item and returns true.
 */
namespace GUI.Client.Authorization
{
    public class AuthorizationChecker
    {
        public static bool Check(ItemData item)
        {
            return true;
        }
    }
}
