/*
 * Converts a numeric value to a uniform Avalonia CornerRadius for one-way binding.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;

namespace CIImage.Shared.Converters;

public class CornerRadiusConverter:IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // Accepts double or int; any other value, including null, gives 0, so 8 becomes radius 8
        // on all four corners.
        double radius = value switch
        {
            double d => d,
            int i => i,
            _ => 0
        };
        return new Avalonia.CornerRadius(radius);
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
