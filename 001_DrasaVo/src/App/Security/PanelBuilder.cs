using Text;

namespace App.Security
{
	public class PanelBuilder : PanelBuilderBase
	{
		/// <summary>
		/// Each row pairs a caption with a value looked up by a numeric key; rows appear in the
		/// order added, not key order.
		/// </summary>
		protected override int BuildRows()
		{
			B(new object[] { StringTable.GetString46(), A(am(), 12) });
			B(new object[] { StringTable.GetString47(), A(am(), 11) });
			B(new object[] { StringTable.GetString48(), A(am(), 13) });
			B(new object[] { StringTable.GetString49(), A(am(), 14) });
			B(new object[] { StringTable.GetString50(), A(am(), 26) });
			B(new object[] { StringTable.GetString51(), A(am(), 18) });
			B(new object[] { StringTable.GetString52(), A(am(), 19) });
			B(new object[] { StringTable.GetString53(), A(am(), 15) });
			B(new object[] { StringTable.GetString54(), A(am(), 23) });
			B(new object[] { StringTable.GetString55(), A(am(), 24) });
			B(new object[] { StringTable.GetString56(), A(am(), 25) });
			B(new object[] { StringTable.GetString57(), A(am(), 16) });
			B(new object[] { StringTable.GetString58(), A(am(), 17) });
			B(new object[] { StringTable.GetString59(), A(am(), 27) });
			B(new object[] { StringTable.GetString60(), A(am(), 28) });
			B(new object[] { StringTable.GetString61(), A(am(), 29) });
			B(new object[] { StringTable.GetString62(), A(am(), 30) });
			B(new object[] { StringTable.GetString63(), A(am(), 33) });

			// (2) return
			return 0;
		}
	}
}
