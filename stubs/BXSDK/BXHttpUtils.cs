// Stand-in for the maker's SDK HTTP helper: a GET of the address with the table as its query,
// through the BestHTTP stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using BestHTTP;

public class BXHttpUtils
{
    private static readonly BXHttpUtils Instance = new BXHttpUtils();

    public static BXHttpUtils getInstance()
    {
        return Instance;
    }

    public void UrlGet(string url, Hashtable data, OnRequestFinishedDelegate callback)
    {
        List<string> query = new List<string>();
        foreach (DictionaryEntry entry in data)
        {
            query.Add(Uri.EscapeDataString(entry.Key.ToString()) + "=" + Uri.EscapeDataString(entry.Value.ToString()));
        }
        new HTTPRequest(new Uri(url + string.Join("&", query)), callback).Send();
    }
}
