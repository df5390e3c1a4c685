/// <summary>
/// Prices (ConsumeInfoPO): a price is paid only when the user holds enough of its currency.
/// </summary>
public class ConsumeManager : SingletonManagerBase<ConsumeManager>
{
    public ConsumeInfoPO GetConsume(int id)
    {
        return SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<ConsumeInfoPO>(id);
    }

    public bool Consume(int id, bool isConsume = true, bool isSave = true)
    {
        return Consume(GetConsume(id), isConsume, isSave);
    }

    public bool Consume(ConsumeInfoPO po, bool isConsume = true, bool isSave = true)
    {
        return Consume((Currency)po.value1, po.value2, isConsume, isSave);
    }

    /// <summary>
    /// False, and nothing taken, when the user has less than count. With isConsume false it only
    /// tells whether the user could pay; with isSave the new amount is saved at once.
    /// </summary>
    public bool Consume(Currency type, long count, bool isConsume = true, bool isSave = true)
    {
        UserDataManager user = SingletonManagerBase<UserDataManager>.GetInstance();
        if (user.GetCurrency(type) < count)
        {
            return false;
        }
        if (isConsume)
        {
            user.AddCurrency(type, -count);
            if (isSave)
            {
                user.SoleSaveCurrency();
            }
        }
        return true;
    }
}
