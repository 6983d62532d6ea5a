namespace AdvancedMailExtractor
{
    public class cEmailParser
    {
    }
}
