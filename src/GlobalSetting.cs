using System.Text.Json;
using UnityEngine;

/// <summary>
/// App settings read from the Resources file "GlobalSetting".
/// </summary>
public class GlobalSetting
{
    public static ConfigJson Config = new ConfigJson();

    /// <summary>
    /// Values the file lacks keep ConfigJson's defaults; without the file all defaults stay.
    /// </summary>
    public static void LoadConfigData()
    {
        TextAsset file = Resources.Load<TextAsset>("GlobalSetting");
        Config = file == null ? new ConfigJson() : JsonSerializer.Deserialize<ConfigJson>(file.text, new JsonSerializerOptions { IncludeFields = true });
    }
}
