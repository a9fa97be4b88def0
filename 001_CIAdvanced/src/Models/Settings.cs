using CommunityToolkit.Mvvm.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace CIAdvanced.Models;

[SuppressMessage("ReSharper", "ArrangeTypeMemberModifiers")]
public partial class Settings : ObservableObject
{
    /// <summary>
    /// All options default to false, so nothing is hooked until the user turns it on.
    /// </summary>
    [ObservableProperty] bool patchSellingAnnouncement = false;
    [ObservableProperty] bool patchAutoDisableCorruptPlugins = false;
    [ObservableProperty] bool patchTutorial = false;
    /// <summary>
    /// While this is false, the page disables the tutorial toggle and shows a notice instead.
    /// </summary>
    [ObservableProperty] bool canYouAcuallyPatchTutorial = false;
}
