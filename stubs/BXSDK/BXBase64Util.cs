// Stand-in for the maker's SDK base64 helper: text as UTF-8, to and from base64.
using System;
using System.Text;

public static class BXBase64Util
{
    public static string Base64Encode(string text)
    {
        return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
    }

    public static string Base64Decode(string base64)
    {
        return Encoding.UTF8.GetString(Convert.FromBase64String(base64));
    }
}
