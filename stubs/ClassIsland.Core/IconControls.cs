// Stand-in for the host SDK's icon controls. The host's icon font is not here: a glyph may show as a blank box.
using Avalonia;
using Avalonia.Controls;
using Avalonia.Layout;
using FluentAvalonia.UI.Controls;

namespace ClassIsland.Core.Controls;

/// <summary>
/// A font icon source taking a glyph, written as {ci:FluentIconSource &#xE2C8;}.
/// </summary>
public class FluentIconSource(string glyph) : FAFontIconSource
{
    public FluentIconSource ProvideValue(IServiceProvider serviceProvider)
    {
        Glyph = glyph;
        return this;
    }
}

public class IconText : UserControl
{
    public static readonly StyledProperty<string> GlyphProperty = AvaloniaProperty.Register<IconText, string>(nameof(Glyph), "");
    public static readonly StyledProperty<string> TextProperty = AvaloniaProperty.Register<IconText, string>(nameof(Text), "");

    public string Glyph
    {
        get => GetValue(GlyphProperty);
        set => SetValue(GlyphProperty, value);
    }

    public string Text
    {
        get => GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    public IconText() => Content = new StackPanel
    {
        Orientation = Orientation.Horizontal,
        Spacing = 6,
        Children =
        {
            new TextBlock { [!TextBlock.TextProperty] = this[!GlyphProperty] },
            new TextBlock { [!TextBlock.TextProperty] = this[!TextProperty] }
        }
    };
}
