/// <summary>
/// Told each time particles of a currency burst land, with how many have landed so far.
/// </summary>
public interface ICurrencyCallback
{
    void OnCurrencyLanded(CurrencyBurstData data, int landed);
}
