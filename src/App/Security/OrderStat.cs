/*
 * Builds a trading report from the order history, shows it as the chart comment, and refreshes
 * counts of open orders on each tick. Generate may append the balance to a log file, totals closed
 * orders of types 0 and 1 that carry one of the two own magic numbers, breaks them down per symbol
 * ordered by net profit, and caches the text in reportText. Tally reuses that cached text and adds
 * live counts, sounding an alert when the count on the chart symbol changes.
 */
using Text;

namespace App.Security
{
	public abstract class ReportBase : RenderBase
	{
		protected abstract int Generate();
		protected abstract int Finish();
		protected abstract int Tally();

		// Generate is the script's init, Tally its start and Finish its deinit.
		protected override int Init() { return Generate(); }
		protected override int Start() { return Tally(); }
		protected override int Deinit() { return Finish(); }
	}

	public class TradeReport : ReportBase
	{
		private bool logToFile;
		/// <summary>
		/// Own market orders on the chart symbol seen by the previous Tally; a different count now
		/// triggers the alert sound.
		/// </summary>
		private int openOrderCount;
		private int groupCount;
		private int orderCount;
		private double totalLots;
		private double totalProfit;

		/// <summary>
		/// Positions into the parallel symbol arrays, ordered by net profit; filled by
		/// CollectSymbolStats and walked by Generate.
		/// </summary>
		private int[] sortedIndexes;
		/// <summary>
		/// symbols and the four arrays below are parallel: the same index always describes the same
		/// symbol.
		/// </summary>
		private string[] symbols;
		private double[] symbolLots;
		private double[] symbolProfits;
		private double[] symbolWins;
		private double[] symbolLosses;

		private string reportHeader = StringTable.GetString36();
		/// <summary>
		/// An order counts as this expert's own only when its magic number equals one of these two
		/// values.
		/// </summary>
		private int[] magicNumbers = { 2012071601, 2012071602 };
		private int groupIdLength = 7;
		private string logErrorPrefix = StringTable.GetString37();
		private string logFilePrefix = StringTable.GetString38();
		private string alertSound = StringTable.GetString39();
		private string reportText = StringTable.GetString7();

		private void LogToFile()
		{
			if (IsTesting())
			{
				return;
			}

			if (logToFile)
			{
				string fileName = string.Concat(Symbol(), StringTable.GetString13(), TimeToStr(TimeCurrent(), 1), StringTable.GetString14());
				string path = string.Concat(logFilePrefix, fileName);
				// A negative handle means the open failed, so nothing is written and the error
				// code and its description are printed.
				int handle = FileOpen(path, 3, ';');
				if (handle > -1)
				{
					FileSeek(handle, 0, 2);
					FileWrite(handle, new object[] { TimeToStr(TimeCurrent(), 1), TimeToStr(TimeCurrent(), 4), AccountBalance() });
					FileClose(handle);
					return;
				}

				int error = GetLastError();
				Print(new object[] { logErrorPrefix, StringTable.GetString15(), error, StringTable.GetString16(), ErrorDescription(error) });
			}
		}

		private bool IsOwnMagic()
		{
			return OrderMagicNumber() == magicNumbers[0] || OrderMagicNumber() == magicNumbers[1];
		}

		private bool IsMarketOrder()
		{
			return OrderType() == 0 || OrderType() == 1;
		}

		private bool IsMarketOrderOnSymbol()
		{
			return (OrderType() == 0 || OrderType() == 1) && OrderSymbol() == Symbol();
		}

		private bool IsPendingOrderOnSymbol()
		{
			return (OrderType() == 2 || OrderType() == 3) && OrderSymbol() == Symbol();
		}

		/// <summary>
		/// Sum of profit, swap and commission for whichever order is currently selected.
		/// </summary>
		private double NetProfit()
		{
			return OrderProfit() + OrderSwap() + OrderCommission();
		}

		/// <summary>
		/// Recounts totals over the history pool from zero on each call. groupCount rises whenever
		/// an order's group id differs from the previous matching order, so it counts runs rather
		/// than distinct ids: ids 5, 5, 7, 5 give 3 groups. Untagged orders give -1, which also
		/// starts a run, since lastGroup begins at 0.
		/// </summary>
		private void CountTotals()
		{
			groupCount = 0;
			orderCount = 0;
			totalProfit = 0d;
			totalLots = 0d;
			int lastGroup = 0;
			for (int i = 0; i < OrdersHistoryTotal(); i++)
			{
				if (OrderSelect(i, 0, 1) && IsMarketOrder() && IsOwnMagic())
				{
					int group = GetGroupId();
					if (group != lastGroup)
					{
						lastGroup = group;
						groupCount++;
					}
					orderCount++;
					totalProfit += NetProfit();
					totalLots += OrderLots();
				}
			}
		}

		/// <summary>
		/// Accumulates lots, net profit and win and loss counts per symbol, finding the slot by
		/// linear search and appending one for an unseen symbol. An order whose net profit is zero
		/// or below counts as a loss.
		/// </summary>
		private void CollectSymbolStats()
		{
			ArrayResize(ref symbols, 0);
			ArrayResize(ref symbolLots, 0);
			ArrayResize(ref symbolProfits, 0);
			ArrayResize(ref symbolWins, 0);
			ArrayResize(ref symbolLosses, 0);

			for (int i = 0; i < OrdersHistoryTotal(); i++)
			{
				if (OrderSelect(i, 0, 1) && IsMarketOrder() && IsOwnMagic())
				{
					int index = -1;
					for (int j = 0; j < ArraySize(symbols); j++)
					{
						if (symbols[j] == OrderSymbol())
						{
							index = j;
							break;
						}
					}

					if (index == -1)
					{
						index = ArraySize(symbols);
						ArrayResize(ref symbols, index + 1);
						ArrayResize(ref symbolLots, index + 1);
						ArrayResize(ref symbolProfits, index + 1);
						ArrayResize(ref symbolWins, index + 1);
						ArrayResize(ref symbolLosses, index + 1);
						symbols[index] = OrderSymbol();
					}

					symbolLots[index] += OrderLots();
					symbolProfits[index] += NetProfit();
					if (NetProfit() > 0d)
					{
						symbolWins[index]++;
					}
					else
					{
						symbolLosses[index]++;
					}
				}
			}

			// Each sorted profit is matched back to an original index not already taken, so equal
			// profits still map to distinct symbols. For profits {5, -2, 5} sorted to {-2, 5, 5},
			// sortedIndexes comes out {1, 2, 0}.
			double[] sortedProfits = new double[0];
			ArrayResize(ref sortedProfits, ArraySize(symbolProfits));
			ArrayCopy(sortedProfits, symbolProfits, 0, 0, 0);
			ArraySort(sortedProfits, 0, 0, 1);
			ArrayResize(ref sortedIndexes, ArraySize(symbolProfits));
			for (int i = 0; i < ArraySize(symbolProfits); i++)
			{
				sortedIndexes[i] = -1;
				for (int j = 0; j < ArraySize(symbolProfits); j++)
				{
					if (sortedProfits[i] == symbolProfits[j])
					{
						bool used = false;
						for (int k = i; k >= 0; k--)
						{
							if (sortedIndexes[k] == j)
							{
								used = true;
								break;
							}
						}
						if (!used)
						{
							sortedIndexes[i] = j;
						}
					}
				}
			}
		}

		private int GetGroupId()
		{
			// The id is read as groupIdLength characters starting three past where the tag begins
			// in the order comment; -1 means the tag is missing.
			int position = StringFind(OrderComment(), StringTable.GetString17(), 0);
			if (position > -1)
			{
				return StrToInteger(StringSubstr(OrderComment(), position + 3, groupIdLength));
			}
			return -1;
		}

		protected override int Generate()
		{
			LogToFile();
			CountTotals();
			CollectSymbolStats();

			reportText = reportHeader + StringTable.GetString18() + groupCount + StringTable.GetString19() + orderCount
				+ StringTable.GetString20() + DoubleToStr(totalLots, 2) + StringTable.GetString21() + DoubleToStr(totalProfit, 2);
			if (logToFile)
			{
				reportText += StringTable.GetString22();
			}
			reportText += StringTable.GetString23();
			reportText = reportText + StringTable.GetString24() + DoubleToStr(totalLots, 2) + StringTable.GetString25() + DoubleToStr(totalProfit, 2)
				+ StringTable.GetString26() + DoubleToStr(totalProfit / totalLots, 2) + StringTable.GetString27();
			reportText += StringTable.GetString27();

			// One row per symbol in sortedIndexes order, with lots, profit, profit per lot, wins,
			// losses and the loss share in percent; 1 loss and 3 wins give 25.00.
			for (int i = 0; i < ArraySize(sortedIndexes); i++)
			{
				int index = sortedIndexes[i];
				reportText = reportText + StringTable.GetString28() + symbols[index]
					+ StringTable.GetString29() + DoubleToStr(symbolLots[index], 2)
					+ StringTable.GetString25() + DoubleToStr(symbolProfits[index], 2)
					+ StringTable.GetString26() + DoubleToStr(symbolProfits[index] / symbolLots[index], 2)
					+ StringTable.GetString30() + DoubleToStr(symbolWins[index], 0)
					+ StringTable.GetString31() + DoubleToStr(symbolLosses[index], 0)
					+ StringTable.GetString32() + DoubleToStr(100d * symbolLosses[index] / (symbolLosses[index] + symbolWins[index]), 2)
					+ StringTable.GetString33();
			}

			Comment(new object[] { reportText });
			return 0;
		}

		protected override int Finish()
		{
			return 0;
		}

		/// <summary>
		/// Scans the open pool: own market orders on the chart symbol go to symbolOrders, and any
		/// other own order, on another symbol or of another type, goes to otherOrders.
		/// </summary>
		protected override int Tally()
		{
			LogToFile();
			int symbolOrders = 0;
			int otherOrders = 0;
			int total = OrdersTotal();
			for (int i = 0; i < total; i++)
			{
				if (OrderSelect(i, 0, 0) && IsOwnMagic())
				{
					if (IsMarketOrderOnSymbol())
					{
						symbolOrders++;
					}
					else
					{
						otherOrders++;
					}
				}
			}

			// openOrderCount starts at 0, so the first Tally also sounds when any matching order
			// is already open.
			if (openOrderCount != symbolOrders)
			{
				PlaySound(alertSound);
			}
			openOrderCount = symbolOrders;

			// reportText holds the history figures from the last Generate, so only these two open
			// counts change from tick to tick.
			Comment(new object[] { reportText, StringTable.GetString34(), symbolOrders, StringTable.GetString35(), otherOrders });
			return 0;
		}
	}
}
