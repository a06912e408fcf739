// Replacement for the JSON library the scripts call: a read-only node over a parsed JSON value.
using System.Globalization;
using System.Text.Json;

/// <summary>
/// A missing key gives an empty node: AsInt 0, AsArray empty, string null.
/// </summary>
public class JSONNode
{
    protected readonly JsonElement? element;

    protected JSONNode(JsonElement? element)
    {
        this.element = element;
    }

    internal static JSONNode From(JsonElement? element) =>
        element?.ValueKind == JsonValueKind.Array ? new JSONArray(element) : new JSONNode(element);

    public JSONNode this[string key] =>
        From(element?.ValueKind == JsonValueKind.Object && element.Value.TryGetProperty(key, out var value) ? value : (JsonElement?)null);

    public virtual JSONNode this[int index] => From(null);

    public virtual int Count => 0;

    public JSONArray AsArray => this as JSONArray ?? new JSONArray(null);

    public int AsInt => (int)AsDouble;

    private double AsDouble
    {
        get
        {
            if (element?.ValueKind == JsonValueKind.Number) return element.Value.GetDouble();
            return double.TryParse((string)this, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : 0;
        }
    }

    public static explicit operator string(JSONNode node)
    {
        if (node?.element == null || node.element.Value.ValueKind == JsonValueKind.Null) return null;
        return node.element.Value.ValueKind == JsonValueKind.String ? node.element.Value.GetString() : node.element.Value.GetRawText();
    }

    public static explicit operator float(JSONNode node) => (float)node.AsDouble;
}
