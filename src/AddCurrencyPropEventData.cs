/// <summary>
/// Payload of "u_g_event_add_cur": currency picked up in a run, and whether the egg store was full.
/// </summary>
public struct AddCurrencyPropEventData
{
    public Currency currency;
    public int addCount;
    public bool isFull;
}
