using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace FeatureResetModulesValuesCommand
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class Strings
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Strings()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManagerInstance
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("FeatureResetModulesValuesCommand.Strings", typeof(Strings).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo ResourceCulture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string SetLampUpTimeLabel
        {
            get { return ResourceManagerInstance.GetString("SetLampUpTime", resourceCulture); }
        }
    }
}
