// Not a stand-in of its own: reads settings.json (stubs/settings.json, copied beside the program),
// the platform, the channel and game config, online parameters and address redirects of the
// stand-ins, and the other JSON files that ship beside the program.
using System;
using System.IO;
using System.Text.Json;

internal static class StubSettings
{
    private static readonly JsonSerializerOptions Options = new JsonSerializerOptions
    {
        IncludeFields = true,
        ReadCommentHandling = JsonCommentHandling.Skip,
        AllowTrailingCommas = true,
    };

    private static readonly Lazy<JsonElement> Root = new Lazy<JsonElement>(() => ReadFile<JsonElement>("settings.json"));

    /// <summary>A JSON file beside the program, read as T.</summary>
    internal static T ReadFile<T>(string relativePath)
    {
        return JsonSerializer.Deserialize<T>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, relativePath)), Options);
    }

    /// <summary>The section of that name, read as T.</summary>
    internal static T Read<T>(string section)
    {
        return Root.Value.GetProperty(section).Deserialize<T>(Options);
    }
}
