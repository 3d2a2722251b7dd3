/*
 * Holds a currency, exchange rate and foreign amount; Reset sets all three to zero.
 */
namespace Garnovex.Mobile.ExchangeStates
{
	internal struct RateState
	{
		public short CurrencyType;

		public double ExchangeRate;

		public double ForeignAmount;

		public void Reset()
		{
			CurrencyType = 0;
			ExchangeRate = 0;
			ForeignAmount = 0;
		}
	}
}
