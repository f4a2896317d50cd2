using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

[GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
[DebuggerNonUserCodeAttribute]
internal sealed class LocalizedResources
{
    private static ResourceManager resourceManager;
    private static CultureInfo culture;

    internal LocalizedResources()
    {
    }

    internal static ResourceManager ResourceManager
    {
        get
        {
            if (object.ReferenceEquals(resourceManager, null))
            {
                resourceManager = new ResourceManager(StringTable.GetString(-1255823860), typeof(LocalizedResources).Assembly);
            }

            return resourceManager;
        }
    }

    internal static CultureInfo Culture
    {
        get { return culture; }
        set { culture = value; }
    }
}
