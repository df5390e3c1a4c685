// Stand-in for the maker's SDK MD5 helper: the MD5 of the text's UTF-8 bytes as hex.
using System;
using System.Security.Cryptography;
using System.Text;

public static class BXMD5Util
{
    public static string GetMD5(string text, bool upperCase)
    {
        string hex = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text)));
        return upperCase ? hex : hex.ToLowerInvariant();
    }
}
