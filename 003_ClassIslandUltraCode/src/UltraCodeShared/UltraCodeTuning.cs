namespace ClassIsland.UltraCodeShared;

public static class UltraCodeTuning
{
    /// <summary>
    /// Set by the plug-in to its options before the theme is loaded.
    /// </summary>
    public static IUltraCodeTuning Current { get; set; } = null!;
}
