using Avalonia.Media;
using Avalonia.Media.Immutable;

namespace ClassIsland.UltraCodeShared;

/// <summary>
/// The colours of the pixel field, derived from the accent colour and the tuning and kept until invalidated.
/// </summary>
public static class UltraCodePalette
{
    private const int StepCount = 6;
    private static (ImmutableSolidColorBrush[] Steps, IBrush Text)? _cached;
    private static Color _accent;

    /// <summary>
    /// Drops the kept colours, so that the next frame rebuilds them.
    /// </summary>
    public static void Invalidate() => _cached = null;

    /// <summary>
    /// Steps from dark to light around the accent, and a text colour that keeps its contrast against them.
    /// </summary>
    public static (ImmutableSolidColorBrush[] Steps, IBrush Text) Get(Color accent)
    {
        if (_cached is { } cached && accent == _accent) return cached;
        var tuning = UltraCodeTuning.Current;
        var hsl = accent.ToHsl();
        // Saturation scales towards grey (0) or the pure accent; contrast 0.5 gives one flat colour.
        var saturation = Math.Clamp(hsl.S * tuning.Saturation / 2, 0, 1);
        var spread = (tuning.Contrast - 0.5) * 0.25;
        var steps = new ImmutableSolidColorBrush[StepCount];
        for (var i = 0; i < StepCount; i++)
        {
            var lightness = hsl.L + tuning.Brightness + spread * (2.0 * i / (StepCount - 1) - 1);
            steps[i] = new ImmutableSolidColorBrush(HslColor.ToRgb(hsl.H, saturation, Math.Clamp(lightness, 0, 1)));
        }
        var middle = steps[StepCount / 2].Color;
        var luminance = (0.2126 * middle.R + 0.7152 * middle.G + 0.0722 * middle.B) / 255;
        _accent = accent;
        _cached = (steps, luminance > 0.5 ? Brushes.Black : Brushes.White);
        return _cached.Value;
    }
}
