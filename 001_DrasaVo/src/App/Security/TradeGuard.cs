using Text;

namespace App.Security
{
	public class TradeGuard : PanelBuilderBase
	{
		/// <summary>
		/// Modes 0 and 1 use the full check; every other mode uses the single-argument check.
		/// </summary>
		private bool IsPrimaryMode()
		{
			{
				if (this.OrderType() == 0 ||
					this.OrderType() == 1)
				{
					return
						true;
				}
				else
				{
					return
						false;
				}
			}
		}

		protected override int BuildRows()
		{
			{
				int index;

				// Bars are walked from the oldest index down to 0, and only the first bar that
				// passes both checks writes a row.
				for (int bar = OrdersTotal() - 1; bar >= 0; bar--)
				{
					// (1/2) find shift
					if (this.OrderSelect(bar, 0, 0))
					{
						if (IsPrimaryMode())
						{
							if (!OrderClose(OrderTicket(), OrderLots(), OrderClosePrice(), 5))
							{
								index = GetLastError();

								// (1/3) set values
								Print(new object[] { StringTable.GetString16(), ErrorDescription(index) });

								// (2/3) set label
								MessageBox(
									StringConcatenate(new object[] { StringTable.GetString16(), ErrorDescription(index) }),
									caption,
									16);

								// (3/3) return from loop
								return 0;
							}
						}
						else
						{
							if (!OrderDelete(OrderTicket()))
							{
								index = GetLastError();

								// (1/3) set values
								Print(new object[] { StringTable.GetString16(), ErrorDescription(index) });

								// (2/3) set label
								MessageBox(
									StringConcatenate(new object[] { StringTable.GetString16(), ErrorDescription(index) }),
									caption,
									16);

								// (3/3) return from loop
								return 0;
							}
						}
					}
				}
			}

			// (2) return
			return 0;
		}

		private string caption = StringTable.GetString65();
	}
}
