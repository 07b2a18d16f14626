/*
 * String extensions. IsDigitsOnly accepts ASCII '0' to '9' only and is true for an empty string.
 * FirstCharToUpper returns empty input unchanged.
 */
using System.Linq;

namespace Obralix.Tool
{
    public static class Utils
    {
        public static bool IsDigitsOnly(this string str)
        {
            return str.All(c => c >= '0' && c <= '9');
        }

        public static string FirstCharToUpper(this string input)
        {
            return input.Length == 0 ? input : char.ToUpper(input[0]) + input.Substring(1);
        }
    }
}
