/*
 * Holds one exchange calculation's currency, rate, foreign amount, quantity and unit amount; Reset
 * sets each to zero.
 */
namespace Garnovex.Mobile.ExchangeStates
{
	internal struct ExchangeState
	{
		public short CurrencyType;

		public double ExchangeRate;

		public double ForeignAmount;

		public double Quantity;

		public double UnitAmount;

		public void Reset()
		{
			CurrencyType = 0;
			ExchangeRate = 0;
			ForeignAmount = 0;
			Quantity = 0;
			UnitAmount = 0;
		}
	}
}
