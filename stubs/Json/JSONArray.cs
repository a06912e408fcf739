// Replacement for the JSON library the scripts call: an array node.
using System.Text.Json;

public class JSONArray : JSONNode
{
    internal JSONArray(JsonElement? element) : base(element)
    {
    }

    public override int Count => element?.GetArrayLength() ?? 0;

    public override JSONNode this[int index] => From(index >= 0 && index < Count ? element.Value[index] : (JsonElement?)null);
}
