using System.Text;
using System.Text.RegularExpressions;

namespace torneTec.HostCoreServer.HWSystem.DataStorage
{
    /// <summary>
    ///     Converts wildcard expressions into regular expression patterns and matches paths against them.
    ///     An asterisk (*) matches any number of characters, a question mark (?) matches exactly one character.
    /// </summary>
    internal static class PathMatcher
    {
        #region Public members

        /// <summary>
        ///     Converts a wildcard expression filter into a regular expression pattern
        /// </summary>
        /// <param name="filter">Wildcard expression or null</param>
        /// <returns>A valid .NET regular expression matching the given wildcard expression</returns>
        public static string CreateSearchPattern(string filter)
        {
            if (filter is null || filter.Length == 0)
            {
                return ".*";
            }

            if (filter.EndsWith(".dll"))
            {
                filter = filter.Substring(0, filter.Length - 4);
            }

            var pattern = new StringBuilder(Regex.Escape(filter));

            pattern.Insert(0, "^");
            pattern.Append("$");

            pattern.Replace(@"\*", ".*");
            pattern.Replace(@"\?", ".");

            return pattern.ToString();
        }

        /// <summary>
        ///     Tests whether a given string matches the given regular expression pattern
        /// </summary>
        /// <param name="path">String to test</param>
        /// <param name="searchPattern">Regular expression pattern</param>
        /// <returns>True if the string matches the pattern, false otherwise</returns>
        public static bool Match(string path, string searchPattern)
        {
            return Regex.Match(path, searchPattern).Success;
        }

        #endregion
    }
}
