/*
 * Gives derived scripts MQL4-style methods that forward each call to the attached context. On the
 * way, MQL4's int constants are cast to the enum parameters the context takes. Attach wires the
 * lifecycle methods to that context's handlers. Executor is the only state shared by all calls, so
 * Attach must run before any MQL4 call. MessageBox and the array helpers are answered here with
 * .NET types instead of the context.
 */
using System;
using System.Windows.Forms;
using AccountServices;
using Trading.DataParsing;

namespace App.Security
{
	/// <summary>
	/// Base of the MQL4 scripts (TradeReport, TradeGuard, PanelBuilder). Attach joins the script's
	/// init, start and deinit to a context's handlers; the MQL4 calls the scripts make, with MQL4's
	/// int codes, are answered by that context.
	/// </summary>
	public abstract class RenderBase
	{
		/// <summary>
		/// Null until Attach runs. Every forwarding call below dereferences it, so calling one
		/// earlier throws NullReferenceException.
		/// </summary>
		protected MqlContext Executor;

		/// <summary>
		/// Handlers are removed from the old context first; passing null only detaches.
		/// </summary>
		public void Attach(MqlContext executor)
		{
			// The handlers must be removed before the field is overwritten, because the old
			// reference is lost afterwards. Without this step the old context would keep running
			// the script, and attaching the same context again would subscribe each handler twice.
			if (Executor != null)
			{
				Executor.InitHandler -= Init;
				Executor.StartHandler -= Start;
				Executor.DeinitHandler -= Deinit;
			}

			Executor = executor;

			if (Executor != null)
			{
				Executor.InitHandler += Init;
				Executor.StartHandler += Start;
				Executor.DeinitHandler += Deinit;
			}
		}

		/// <summary>
		/// A script that does not override these reports 0.
		/// </summary>
		protected virtual int Init() { return 0; }
		protected virtual int Start() { return 0; }
		protected virtual int Deinit() { return 0; }

		#region MQL4 calls

		protected bool IsTesting() { return Executor.IsTesting(); }
		protected string Symbol() { return Executor.Symbol(); }
		protected DateTime TimeCurrent() { return Executor.TimeCurrent(); }
		/// <summary>
		/// Each int code is cast straight to the context's enum, so the enum's numbers must equal
		/// MQL4's constants. A C# cast accepts any int, even one with no matching member.
		/// </summary>
		protected string TimeToStr(DateTime value, int mode) { return Executor.TimeToStr(value, (AccountField)mode); }
		protected int FileOpen(string fileName, int mode, int delimiter) { return Executor.FileOpen(fileName, (BarSelector)mode, delimiter); }
		protected bool FileSeek(int handle, int offset, int origin) { return Executor.FileSeek(handle, offset, (LogLevel)origin); }
		protected int FileWrite(int handle, params object[] prmts) { return Executor.FileWrite(handle, prmts); }
		protected void FileClose(int handle) { Executor.FileClose(handle); }
		protected double AccountBalance() { return Executor.AccountBalance(); }
		protected int GetLastError() { return Executor.GetLastError(); }
		protected void Print(params object[] prmts) { Executor.Print(prmts); }
		protected void Comment(params object[] prmts) { Executor.Comment(prmts); }
		protected void PlaySound(string fileName) { Executor.PlaySound(fileName); }
		protected string ErrorDescription(int errorCode) { return Executor.ErrorDescription(errorCode); }
		protected double MarketInfo(string symbol, int type) { return Executor.MarketInfo(symbol, (SymbolProperty)type); }

		/// <summary>
		/// MQL4's MessageBox: the flags are the Win32 button and icon bits, and the result the
		/// pressed button's id. A test run shows nothing and returns -1.
		/// </summary>
		protected int MessageBox(string text, string caption, int flags)
		{
			if (IsTesting()) return -1;
			// For example, flags 0x24 gives buttons 0x04 (YesNo) and icon 0x20 (Question).
			// Pressing Yes returns DialogResult.Yes, which is 6, the same id Win32 uses.
			return (int)System.Windows.Forms.MessageBox.Show(text, caption, (MessageBoxButtons)(flags & 0x0F), (MessageBoxIcon)(flags & 0xF0));
		}

		protected int OrdersTotal() { return Executor.OrdersTotal(); }
		protected int OrdersHistoryTotal() { return Executor.OrdersHistoryTotal(); }
		protected bool OrderSelect(int index, int select, int pool) { return Executor.OrderSelect(index, (OrderStatus)select, (OrderFilter)pool); }
		protected bool OrderClose(int ticket, double lots, double price, int slippage) { return Executor.OrderClose(ticket, lots, price, slippage); }
		protected bool OrderDelete(int ticket) { return Executor.OrderDelete(ticket); }
		/// <summary>
		/// The result is cast back to int so scripts can compare it with MQL4's numeric codes.
		/// </summary>
		protected int OrderType() { return (int)Executor.OrderType(); }
		protected int OrderTicket() { return Executor.OrderTicket(); }
		protected int OrderMagicNumber() { return Executor.OrderMagicNumber(); }
		protected string OrderSymbol() { return Executor.OrderSymbol(); }
		protected string OrderComment() { return Executor.OrderComment(); }
		protected double OrderLots() { return Executor.OrderLots(); }
		protected double OrderClosePrice() { return Executor.OrderClosePrice(); }
		protected double OrderProfit() { return Executor.OrderProfit(); }
		protected double OrderSwap() { return Executor.OrderSwap(); }
		protected double OrderCommission() { return Executor.OrderCommission(); }

		protected int ArrayResize<T>(ref T[] array, int newSize)
		{
			// Array.Resize replaces the caller's array through the ref. Elements past newSize are
			// dropped, new slots are zero or null, a null array becomes a new one, and a negative
			// size throws.
			Array.Resize(ref array, newSize);
			return newSize;
		}

		/// <summary>
		/// A null array counts as empty instead of throwing.
		/// </summary>
		protected int ArraySize(Array array) { return array == null ? 0 : array.Length; }
		protected int ArrayCopy(double[] dest, double[] source, int start_dest, int start_source, int count) { return Executor.ArrayCopy(dest, source, start_dest, start_source, count); }

		/// <summary>
		/// Sorts count values (0: to the end) from start; sort_dir 1 is MODE_ASCEND, 2 MODE_DESCEND.
		/// </summary>
		protected int ArraySort(double[] array, int count, int start, int sort_dir)
		{
			// Clamps count to what is left after start. With length 10 and start 3, a count of 0
			// or 20 becomes 7, while a count of 5 stays 5.
			if (count <= 0 || count > array.Length - start) count = array.Length - start;
			Array.Sort(array, start, count);
			// Descending order is an ascending sort reversed over the same range. Any sort_dir
			// other than 2 leaves the range ascending.
			if (sort_dir == 2) Array.Reverse(array, start, count);
			return count;
		}

		protected int StringFind(string text, string matched_text, int start) { return Executor.StringFind(text, matched_text, start); }
		protected string StringSubstr(string text, int start, int length) { return Executor.StringSubstr(text, start, length); }
		protected string StringConcatenate(params object[] prmts) { return Executor.StringConcatenate(prmts); }
		protected int StrToInteger(string value) { return Executor.StrToInteger(value); }
		protected string DoubleToStr(double value, int digits) { return Executor.DoubleToStr(value, digits); }
		protected double MathPow(double base_number, double exponent) { return Executor.MathPow(base_number, exponent); }

		#endregion
	}
}
