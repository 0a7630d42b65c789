using System.Globalization;
using System.Resources;
using System.Diagnostics;
using System.CodeDom.Compiler;

// ReSharper disable once CheckNamespace
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
[DebuggerNonUserCode]
internal sealed class StringResources
{
	private static ResourceManager resourceManager;
	private static CultureInfo resourceCulture;

	internal StringResources()
	{
	}
}
