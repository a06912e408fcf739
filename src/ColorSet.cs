/*
 * Wraps a list of colors for lookup by index; an index outside the list throws.
 */
using System.Collections.Generic;
using UnityEngine;

public class ColorSet
{
    private List<Color> colors;

    public Color GetColor(int index)
    {
        return colors[index];
    }

    public ColorSet(List<Color> colors)
    {
        this.colors = colors;
    }
}
