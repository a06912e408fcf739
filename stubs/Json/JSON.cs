// Replacement for the JSON library the scripts call: parsing, handed on to System.Text.Json.
using System.Text.Json;

public static class JSON
{
    public static JSONNode Parse(string text) => JSONNode.From(JsonDocument.Parse(text).RootElement);
}
