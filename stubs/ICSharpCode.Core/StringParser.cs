// Stand-in for ICSharpCode.Core's StringParser: expands ${res:Key} from ResourceService.
using System.Text.RegularExpressions;

namespace ICSharpCode.Core
{
    public static class StringParser
    {
        static readonly Regex resourceTag = new Regex(@"\$\{res:([^}]+)\}");

        public static string Parse(string input)
        {
            // Only ${res:...} tags are expanded here; the library's parser also fills other tags
            // such as ${property:...} and ${env:...}, which this stub leaves unchanged.
            return resourceTag.Replace(input, match => ResourceService.GetString(match.Groups[1].Value));
        }
    }
}
