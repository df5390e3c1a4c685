/// <summary>
/// A message sent to an entity's state machine. mMsg carries the message code, for the player the
/// swipe direction. Messages are handled at once, so the dispatch time, the sender and receiver
/// ids and the extra info are not kept.
/// </summary>
public class Telegram
{
    public int mMsg;

    public Telegram(double dispatchTime, int sender, int receiver, int msg, object extraInfo)
    {
        mMsg = msg;
    }
}
