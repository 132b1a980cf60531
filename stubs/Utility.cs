// Stand-in for the host program's Utility library: the feature names and the small shared types the plug-in uses.

namespace Utility
{
    public interface IFeatures
    {
        string FeatureId { get; }
        string ShortName { get; }
    }

    public class ResetModulesValuesCommandFeature : IFeatures
    {
        public string FeatureId
        {
            get { return "ResetModulesValuesCommand"; }
        }

        public string ShortName
        {
            get { return "Reset modules values"; }
        }

        public string Values
        {
            get { return "ResetModulesValuesCommandValues"; }
        }

        public string SetLampUpTime
        {
            get { return "SetLampUpTime"; }
        }

        public string ResetEnabled
        {
            get { return "ResetEnabled"; }
        }
    }

    public static class FeatureSet
    {
        public static readonly ResetModulesValuesCommandFeature ResetModulesValuesCommand = new ResetModulesValuesCommandFeature();
    }

    public enum ReadWriteStatus
    {
        Read,
        Write
    }

    public class PrivilegesData
    {
    }
}
