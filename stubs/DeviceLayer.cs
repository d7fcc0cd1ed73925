// Stand-in for the host's DeviceLayerInterface: what it knows of a device type.
namespace DeviceLayerInterface
{
    public interface IDeviceProperties
    {
    }

    /// <summary>
    /// A device type's properties; a limit the device does not give stays null.
    /// </summary>
    public class DeviceProperties : IDeviceProperties, FeatureProperties.IPropertiesStartFadeUpTime
    {
        public int? MinimumAstValue { get; set; }
        public int? MaximumAstValue { get; set; }
    }
}

namespace DeviceLayerInterface.FeatureProperties
{
    public interface IPropertiesStartFadeUpTime
    {
        int? MinimumAstValue { get; }
        int? MaximumAstValue { get; }
    }
}
