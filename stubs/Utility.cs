// Stand-in for the host's Utility library: the feature set entry, the fade-time range, the script
// ids and the byte conversion that the plug-in uses.
using System;

namespace Utility
{
    /// <summary>
    /// What the host knows of one feature: its id, its short name and the name of its data item.
    /// </summary>
    public class FeatureInfo
    {
        public FeatureInfo(string featureId, string shortName, string startUpFadeTimeLevel)
        {
            FeatureId = featureId;
            ShortName = shortName;
            StartUpFadeTimeLevel = startUpFadeTimeLevel;
        }

        public string FeatureId { get; }
        public string ShortName { get; }
        public string StartUpFadeTimeLevel { get; }
    }

    public static class FeatureSet
    {
        public static readonly FeatureInfo StartUpFadeTime = new FeatureInfo("StartUpFadeTime", "StartFadeUp", "StartUpFadeTimeLevel");
    }

    public static class Conversion
    {
        /// <summary>
        /// The value's two bytes, most significant first.
        /// </summary>
        public static byte[] ToBigEndianByteArray(UInt16 value)
        {
            return new byte[] { (byte)(value >> 8), (byte)value };
        }
    }

    public class PrivilegesData
    {
    }
}

namespace Utility.AST
{
    /// <summary>
    /// The fixed fade-time range, in milliseconds.
    /// </summary>
    public static class ASTFadeTime
    {
        public const int Min = 100;
        public const int Max = 60000;
    }
}

namespace Utility.Types
{
    /// <summary>
    /// The script ids that the host passes to GetScript, one a protocol version.
    /// </summary>
    public static class ScriptType
    {
        public const string ASTScriptName_8v1 = "AST_8v1";
        public const string ASTScriptName_8v2 = "AST_8v2";
        public const string ASTScriptName_10v1 = "AST_10v1";
    }
}
