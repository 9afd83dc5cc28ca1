namespace obdavel.OficeAutomation
{
	/// <summary>
	/// Members have explicit numbers, so reordering them keeps each value unchanged.
	/// </summary>
	public enum OutlookSaveType
	{
		TXT = 0,
		RTF = 1,
		Template = 2,
		MSG = 3,
		Doc = 4,
		HTML = 5,
		VCard = 6,
		VCal = 7,
		ICal = 8,
		MSGUnicode = 9
	}
}

/// <summary>
///  A strongly-typed resource class, for looking up localized strings, etc.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute(), global::Microsoft.VisualBasic.HideModuleNameAttribute()]
internal sealed class ResourceStrings
{
    private static global::System.Resources.ResourceManager resourceManager;
    private static global::System.Globalization.CultureInfo resourceCulture;

    /// <summary>
    ///  Returns the cached ResourceManager instance used by this class.
    /// </summary>
    internal static global::System.Resources.ResourceManager ResourceManager
    {
        get
        {
            if (resourceManager == null)
            {
                // Created on first use. The base name must match the embedded resource name in
                // this assembly.
                resourceManager = new global::System.Resources.ResourceManager("ResourceStrings", typeof(ResourceStrings).Assembly);
            }
            return resourceManager;
        }
    }

    /// <summary>
    ///  Looks up the string with the given id.
    /// </summary>
    internal static string LoadString(int id)
    {
        // Ids are looked up as invariant decimal text, so 42 looks up "42". A missing id gives
        // null. resourceCulture is never assigned here, so the current UI culture applies.
        return ResourceManager.GetString(id.ToString(global::System.Globalization.CultureInfo.InvariantCulture), resourceCulture);
    }

    /// <summary>
    ///  Looks up the background of the documents page.
    /// </summary>
    internal static global::System.Drawing.Bitmap GetBitmap()
    {
        // Gives null if "Background" is missing. The cast throws if the resource is not a Bitmap.
        return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Background", resourceCulture);
    }
}
