// Stand-in for the maker's SDK string helper: an amount shown as a whole number.
using System;
using System.Globalization;

public static class BXStringUtil
{
    public static string ForamtMoneyInt(double value)
    {
        return Math.Floor(value).ToString("0", CultureInfo.InvariantCulture);
    }
}
