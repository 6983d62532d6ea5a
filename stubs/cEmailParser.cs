// Stand-in for the maker's e-mail parser: the one check that fError calls.
namespace AdvancedMailExtractor
{
    public class cEmailParser
    {
        public bool IsEmail(string text)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(text, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }
    }
}
