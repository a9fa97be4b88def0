// Stand-in for the ClassIsland 2 host program's main-window bar. Its template comes from the resource
// MainWindowLineTemplate, which the host supplies and a theme may replace.
using System.Diagnostics;
using Avalonia;
using Avalonia.Controls;

namespace ClassIsland.Controls;

public class MainWindowLine : ContentControl
{
    public static readonly StyledProperty<object?> MaskContentProperty =
        AvaloniaProperty.Register<MainWindowLine, object?>(nameof(MaskContent));
    public static readonly StyledProperty<object?> OverlayContentProperty =
        AvaloniaProperty.Register<MainWindowLine, object?>(nameof(OverlayContent));
    public static readonly StyledProperty<double> CountdownProgressValueProperty =
        AvaloniaProperty.Register<MainWindowLine, double>(nameof(CountdownProgressValue));
    public static readonly StyledProperty<bool> IsOverlayOpenProperty =
        AvaloniaProperty.Register<MainWindowLine, bool>(nameof(IsOverlayOpen));

    public object? MaskContent
    {
        get => GetValue(MaskContentProperty);
        set => SetValue(MaskContentProperty, value);
    }

    public object? OverlayContent
    {
        get => GetValue(OverlayContentProperty);
        set => SetValue(OverlayContentProperty, value);
    }

    public double CountdownProgressValue
    {
        get => GetValue(CountdownProgressValueProperty);
        set => SetValue(CountdownProgressValueProperty, value);
    }

    public bool IsOverlayOpen
    {
        get => GetValue(IsOverlayOpenProperty);
        set => SetValue(IsOverlayOpenProperty, value);
    }

    /// <summary>
    /// Shows the mask for about two seconds, then the body for the duration while the countdown runs from 1 to 0.
    /// </summary>
    public async Task ShowNotificationAsync(object mask, object overlay, TimeSpan duration)
    {
        MaskContent = mask;
        PseudoClasses.Set(":mask-anim", true);
        await Task.Delay(2000);
        PseudoClasses.Set(":mask-anim", false);
        MaskContent = null;
        OverlayContent = overlay;
        PseudoClasses.Set(":overlay-anim", IsOverlayOpen = true);
        var clock = Stopwatch.StartNew();
        while ((CountdownProgressValue = Math.Max(0, 1 - clock.Elapsed / duration)) > 0) await Task.Delay(30);
        PseudoClasses.Set(":overlay-anim", IsOverlayOpen = false);
        OverlayContent = null;
    }
}
