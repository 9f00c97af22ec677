/*
 * Checks password complexity with a single regular expression; null or whitespace-only input fails
 * without matching.
 */
using System.Text.RegularExpressions;

namespace MsgAuthentication.helper
{
    public class FormValidate
    {
        /// <summary>
        /// The first character must be uppercase, followed by 8–30 more characters including a
        /// digit and a letter: "Abcdefg12" (9 characters) passes, "Abc12345" (8) fails.
        /// </summary>
        static readonly string regexPattern = "^[A-Z]{1,1}(?=.*[0-9])(?=.*[a-zA-Z]).{8,30}$";

        /// <summary>
        /// 密码复杂度验证
        /// </summary>
        /// <param name="input"></param>
        /// <returns>true 通过，false 未通过</returns>
        public static bool IsStrongPassword(string input)
        {
            if (!string.IsNullOrWhiteSpace(input))
            {
                return Regex.IsMatch(input, regexPattern);
            }
            else
            {
                return false;
            }
        }
    }
}
