/*
 * Wraps string.IsNullOrEmpty in a static helper with the same result.
 */
namespace PushPlatform.Common.Util
{
    public class StringUtil
    {
        public static bool IsNullOrEmpty(string str)
        {
            return string.IsNullOrEmpty(str);
        }
    }
}
