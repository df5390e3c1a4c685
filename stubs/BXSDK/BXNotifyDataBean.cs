// Stand-in for the maker's SDK notification data: what a native plugin reports.
using System.Collections.Generic;

public class BXNotifyDataBean
{
    public int type;
    public Dictionary<string, string> param;
}
