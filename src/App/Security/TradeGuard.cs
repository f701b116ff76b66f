using Text;

namespace App.Security
{
	public class TradeGuard : PanelBuilderBase
	{
		/// <summary>
		/// Types 0 and 1 (OP_BUY, OP_SELL) are market orders, closed; every other type is pending, deleted.
		/// </summary>
		private bool IsMarketOrder()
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
				int error;

				// Orders are walked from the last position down to 0, and only the first order that
				// fails to close or delete writes a row.
				for (int position = OrdersTotal() - 1; position >= 0; position--)
				{
					// (1/2) find shift
					if (this.OrderSelect(position, 0, 0))
					{
						if (IsMarketOrder())
						{
							if (!OrderClose(OrderTicket(), OrderLots(), OrderClosePrice(), 5))
							{
								error = GetLastError();

								// (1/3) set values
								Print(new object[] { StringTable.GetString16(), ErrorDescription(error) });

								// (2/3) set label
								MessageBox(
									StringConcatenate(new object[] { StringTable.GetString16(), ErrorDescription(error) }),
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
								error = GetLastError();

								// (1/3) set values
								Print(new object[] { StringTable.GetString16(), ErrorDescription(error) });

								// (2/3) set label
								MessageBox(
									StringConcatenate(new object[] { StringTable.GetString16(), ErrorDescription(error) }),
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
