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
				if (this.aL() == 0 ||
					this.aL() == 1)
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
				for (int bar = ai() - 1; bar >= 0; bar--)
				{
					// (1/2) find shift
					if (this.B(bar, 0, 0))
					{
						if (IsPrimaryMode())
						{
							if (!A(ak(), ae(), aC(), 5))
							{
								index = P();

								// (1/3) set values
								B(new object[] { StringTable.GetString16(), i(index) });

								// (2/3) set label
								A(
									b(new object[] { StringTable.GetString16(), i(index) }),
									caption,
									16);

								// (3/3) return from loop
								return 0;
							}
						}
						else
						{
							if (!g(ak()))
							{
								index = P();

								// (1/3) set values
								B(new object[] { StringTable.GetString16(), i(index) });

								// (2/3) set label
								A(
									b(new object[] { StringTable.GetString16(), i(index) }),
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
