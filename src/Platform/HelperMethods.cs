/*
 * Reports medium-trust execution as never detected: the check returns false unconditionally.
 */
namespace Community.CsharpSqlite
{
    internal static class HelperMethods
    {
        public static bool IsRunningMediumTrust()
        {
            return false;
        }
    }
}
