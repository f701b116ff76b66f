/*
 * Writes eighteen label/value rows for the current symbol: each row pairs a StringTable string
 * with MarketInfo(Symbol(), mode) and goes to Print in the listed order, with the mode numbers not
 * in ascending order. PanelBuilderBase.Start runs BuildRows, which returns 0.
 */
using Text;

namespace App.Security
{
	public class PanelBuilder : PanelBuilderBase
	{
		protected override int BuildRows()
		{
			// Each label sits on the same line as its mode number because the two are printed as
			// one row; moving whole lines changes only the row order, while swapping a label or a
			// mode alone mislabels the row.
			Print(new object[] { StringTable.GetString46(), MarketInfo(Symbol(), 12) });
			Print(new object[] { StringTable.GetString47(), MarketInfo(Symbol(), 11) });
			Print(new object[] { StringTable.GetString48(), MarketInfo(Symbol(), 13) });
			Print(new object[] { StringTable.GetString49(), MarketInfo(Symbol(), 14) });
			Print(new object[] { StringTable.GetString50(), MarketInfo(Symbol(), 26) });
			Print(new object[] { StringTable.GetString51(), MarketInfo(Symbol(), 18) });
			Print(new object[] { StringTable.GetString52(), MarketInfo(Symbol(), 19) });
			Print(new object[] { StringTable.GetString53(), MarketInfo(Symbol(), 15) });
			Print(new object[] { StringTable.GetString54(), MarketInfo(Symbol(), 23) });
			Print(new object[] { StringTable.GetString55(), MarketInfo(Symbol(), 24) });
			Print(new object[] { StringTable.GetString56(), MarketInfo(Symbol(), 25) });
			Print(new object[] { StringTable.GetString57(), MarketInfo(Symbol(), 16) });
			Print(new object[] { StringTable.GetString58(), MarketInfo(Symbol(), 17) });
			Print(new object[] { StringTable.GetString59(), MarketInfo(Symbol(), 27) });
			Print(new object[] { StringTable.GetString60(), MarketInfo(Symbol(), 28) });
			Print(new object[] { StringTable.GetString61(), MarketInfo(Symbol(), 29) });
			Print(new object[] { StringTable.GetString62(), MarketInfo(Symbol(), 30) });
			Print(new object[] { StringTable.GetString63(), MarketInfo(Symbol(), 33) });

			// (2) return
			return 0;
		}
	}
}
