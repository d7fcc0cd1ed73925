/*
 * Holds the dictionary key string for the fade-time parameter.
 */
namespace FeatureStartFadeUpTime
{
    public static class ASTParameters
    {
        public static string FadeTime
        {
            get { return "Fadetime"; }
        }
    }
}
