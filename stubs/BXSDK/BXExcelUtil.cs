// Stand-in for the maker's SDK table reader. The tables ship as plain JSON text here: an object's
// fields by name, and a table's rows under their ids.
using System.Text.Json;

public static class BXExcelUtil
{
    private static readonly JsonSerializerOptions Options = new JsonSerializerOptions
    {
        IncludeFields = true,
        ReadCommentHandling = JsonCommentHandling.Skip,
        AllowTrailingCommas = true,
    };

    public static T DeserializeClass<T>(byte[] bytes)
    {
        return JsonSerializer.Deserialize<T>(bytes, Options);
    }
}
