/*
 * Holds the string constant "renaming" as a named feature value.
 */
namespace USPConf.Obfuscation
{
    public static class ObfuscationFeature
    {
        public const string Renaming = "renaming";
    }
}
