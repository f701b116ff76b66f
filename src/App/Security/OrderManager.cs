/*
 * Simulates forex order handling for an account on a stream of price ticks. OpenOrder builds a
 * market or pending SPOrder from a tick and adds it to the account; a market order is added only
 * if free margin allows. ProcessOpenOrders then takes each later tick and passes every unclosed
 * order to UpdateOrder. UpdateOrder either refreshes a market order's close price, profit and swap
 * through UpdateClosingValues and closes it on take-profit or stop-loss, or tests a pending order
 * for activation. Buy sides open at Ask and close at Bid, and sell sides do the reverse.
 */
namespace App.Security
{
    using DrasaVo.BLL;
    using DrasaVo.BLL.MQLConstants;
    using DrasaVo.Core;
    using DrasaVo.Core.Models;
    using DrasaVo.Core.MQ4;
    using System;
    using System.Collections.Generic;
    using Text;

    public static class OrderManager
    {
        /// <summary>
        /// Builds an order of the given type for instrument at priceTick and registers it with
        /// account. Market types ignore openPrice and take their price, time and tick ID from
        /// priceTick. Pending types keep openPrice as the requested level and get no amounts until
        /// activated. Returns null, without adding anything, when a market order fails the
        /// free-margin check, so callers must test the result. A takeProfit or stopLoss of 0 or
        /// less means no such level.
        /// </summary>
        public static SPOrder OpenOrder(ForexAccount account, Instrument instrument, PriceTick priceTick, int type, double lot, double openPrice, double takeProfit, double stopLoss)
        {
            // Volume in units of the base symbol: for example, lot 0.1 with an instrument LotSize
            // of 100000 gives 10000 units.
            double lotSize = lot * instrument.LotSize;
            SPOrder res = null;
            switch (type)
            {
                case (int)EnmOrderType.OP_BUY:
                    // A buy takes the base symbol and pays in the counter symbol at Ask: 10000
                    // units at Ask 1.2500 give a SellAmount of 12500.
                    res = new SPOrder
                    {
                        OrderID = account.GetFreeOrderID(),
                        OpenedTickID = priceTick.PriceTickID,
                        OpenedDatetime = priceTick.Datetime,
                        OpenedPrice = priceTick.Ask,
                        OrderType = (int)EnmOrderType.OP_BUY,
                        BuySymbol = instrument.SymbolBase,
                        SellSymbol = instrument.SymbolCounter,
                        Lot = lot,
                        BuyAmount = lotSize,
                        SellAmount = CurrencyUtils.CorrectMoney(lotSize * priceTick.Ask),
                        SpreadAmount = CurrencyUtils.CorrectMoney(lotSize * priceTick.GetSpread()),
                        TakeProfitPrice = takeProfit,
                        StopLossPrice = stopLoss
                    };
                    // Amounts are signed moves valued in the counter symbol. With an open of
                    // 1.2500 and a take-profit of 1.2600, 10000 units give 100, while a stop-loss
                    // below the open gives a negative StopLossAmount.
                    if (res.TakeProfitPrice > 0)
                    {
                        res.TakeProfitAmount = CurrencyUtils.CorrectMoney(res.BuyAmount * instrument.CorrectPrice(res.TakeProfitPrice - res.OpenedPrice));
                    }
                    if (res.StopLossPrice > 0)
                    {
                        res.StopLossAmount = CurrencyUtils.CorrectMoney(res.BuyAmount * instrument.CorrectPrice(res.StopLossPrice - res.OpenedPrice));
                    }
                    break;

                case (int)EnmOrderType.OP_SELL:
                    res = new SPOrder
                    {
                        OrderID = account.GetFreeOrderID(),
                        OpenedTickID = priceTick.PriceTickID,
                        OpenedDatetime = priceTick.Datetime,
                        OpenedPrice = priceTick.Bid,
                        OrderType = (int)EnmOrderType.OP_SELL,
                        BuySymbol = instrument.SymbolCounter,
                        SellSymbol = instrument.SymbolBase,
                        Lot = lot,
                        BuyAmount = CurrencyUtils.CorrectMoney(lotSize * priceTick.Bid),
                        SellAmount = lotSize,
                        SpreadAmount = CurrencyUtils.CorrectMoney(lotSize * priceTick.GetSpread()),
                        TakeProfitPrice = takeProfit,
                        StopLossPrice = stopLoss
                    };
                    if (res.TakeProfitPrice > 0)
                    {
                        // Differences are taken as open minus level, so for a sell a take-profit
                        // below the open is positive and a stop-loss above it is negative.
                        res.TakeProfitAmount = CurrencyUtils.CorrectMoney(res.SellAmount * instrument.CorrectPrice(res.OpenedPrice - res.TakeProfitPrice));
                    }
                    if (res.StopLossPrice > 0)
                    {
                        res.StopLossAmount = CurrencyUtils.CorrectMoney(res.SellAmount * instrument.CorrectPrice(res.OpenedPrice - res.StopLossPrice));
                    }
                    break;

                case (int)EnmOrderType.OP_BUYLIMIT:
                // Both pending buy types share one record; OrderType keeps the exact type so
                // ActivatePendingOrder can tell a limit from a stop.
                case (int)EnmOrderType.OP_BUYSTOP:
                    res = new SPOrder
                    {
                        OrderID = account.GetFreeOrderID(),
                        OpenedPrice = openPrice,
                        OrderType = type,
                        BuySymbol = instrument.SymbolBase,
                        SellSymbol = instrument.SymbolCounter,
                        Lot = lot,
                        TakeProfitPrice = takeProfit,
                        StopLossPrice = stopLoss
                    };
                    break;

                case (int)EnmOrderType.OP_SELLLIMIT:
                case (int)EnmOrderType.OP_SELLSTOP:
                    res = new SPOrder
                    {
                        OrderID = account.GetFreeOrderID(),
                        OpenedPrice = openPrice,
                        OrderType = type,
                        BuySymbol = instrument.SymbolCounter,
                        SellSymbol = instrument.SymbolBase,
                        Lot = lot,
                        TakeProfitPrice = takeProfit,
                        StopLossPrice = stopLoss
                    };
                    break;

                default:
                    throw new NotSupportedException();
            }
            res.IsClosed = false;
            res.Digits = instrument.Digits;
            if (res.IsMarket)
            {
                // Margin is checked here only for orders whose IsMarket is true; pending orders
                // are added without it and are checked when they trigger.
                if (account.IsFreeMarginEnoughForNewOrder(instrument, priceTick, res.OrderType, res.Lot))
                {
                    res.Margin = account.CalculateMargin(instrument, priceTick, res.Lot);
                    // Closing values are filled before the order is added, so it enters the
                    // account already showing its current close price and profit.
                    UpdateClosingValues(account, instrument, res, priceTick);
                    account.AddOrder(res);
                    return res;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                account.AddOrder(res);
                return res;
            }
        }

        /// <summary>
        /// Replaces both stop prices on any order, but recomputes TakeProfitAmount and
        /// StopLossAmount only for market orders, using the same formulas as OpenOrder. For a
        /// pending order the amounts are left for ActivatePendingOrder. A market order whose type
        /// is neither buy nor sell throws after its prices have already changed.
        /// </summary>
        public static void UpdateStops(Instrument instrument, SPOrder order, double takeProfit, double stopLoss)
        {
            order.TakeProfitPrice = takeProfit;
            order.StopLossPrice = stopLoss;
            if (order.IsMarket)
            {
                switch (order.OrderType)
                {
                    case (int)EnmOrderType.OP_BUY:
                        if (order.TakeProfitPrice > 0)
                        {
                            order.TakeProfitAmount = CurrencyUtils.CorrectMoney(order.BuyAmount * instrument.CorrectPrice(order.TakeProfitPrice - order.OpenedPrice));
                        }
                        if (order.StopLossPrice > 0)
                        {
                            order.StopLossAmount = CurrencyUtils.CorrectMoney(order.BuyAmount * instrument.CorrectPrice(order.StopLossPrice - order.OpenedPrice));
                        }
                        break;

                    case (int)EnmOrderType.OP_SELL:
                        if (order.TakeProfitPrice > 0)
                        {
                            order.TakeProfitAmount = CurrencyUtils.CorrectMoney(order.SellAmount * instrument.CorrectPrice(order.OpenedPrice - order.TakeProfitPrice));
                        }
                        if (order.StopLossPrice > 0)
                        {
                            order.StopLossAmount = CurrencyUtils.CorrectMoney(order.SellAmount * instrument.CorrectPrice(order.OpenedPrice - order.StopLossPrice));
                        }
                        break;

                    default:
                        throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Removes from account.OpenedOrders only orders whose IsMarket is false, and returns true;
        /// a market order is left in place and false is returned.
        /// </summary>
        public static bool RemovePendingOrder(ForexAccount account, SPOrder pendingOrder)
        {
            if (pendingOrder.IsMarket)
            {
                return false;
            }
            else
            {
                account.OpenedOrders.Remove(pendingOrder);
                return true;
            }
        }

        /// <summary>
        /// Handles an unclosed pending order on each tick. If the tick reaches the order's level,
        /// the order either becomes a market buy or sell at the tick price or, without enough free
        /// margin, is closed as never opened. If the level isn't reached, nothing changes.
        /// </summary>
        private static void ActivatePendingOrder(ForexAccount account, Instrument instrument, SPOrder pendingOrder, PriceTick priceTick)
        {
            double lotSize = pendingOrder.Lot * instrument.LotSize;
            // A buy limit fires once Ask is at or below its price, a sell limit once Bid is at or
            // above it, a buy stop once Ask is at or above it, and a sell stop once Bid is at or
            // below it. For example, a buy limit at 1.2400 fires on Ask 1.2398 but not on 1.2405.
            if ((pendingOrder.OrderType == (int)EnmOrderType.OP_BUYLIMIT && pendingOrder.OpenedPrice >= priceTick.Ask) || (pendingOrder.OrderType == (int)EnmOrderType.OP_SELLLIMIT && pendingOrder.OpenedPrice <= priceTick.Bid) || (pendingOrder.OrderType == (int)EnmOrderType.OP_BUYSTOP && pendingOrder.OpenedPrice <= priceTick.Ask) || (pendingOrder.OrderType == (int)EnmOrderType.OP_SELLSTOP && pendingOrder.OpenedPrice >= priceTick.Bid))
            {
                switch (pendingOrder.OrderType)
                {
                    case (int)EnmOrderType.OP_BUYLIMIT:
                    case (int)EnmOrderType.OP_BUYSTOP:
                        // Amounts are computed at the tick's price, not the requested level, and
                        // stay set even if the margin check below fails.
                        pendingOrder.BuyAmount = lotSize;
                        pendingOrder.SellAmount = CurrencyUtils.CorrectMoney(lotSize * priceTick.Ask);
                        break;

                    case (int)EnmOrderType.OP_SELLLIMIT:
                    case (int)EnmOrderType.OP_SELLSTOP:
                        pendingOrder.BuyAmount = CurrencyUtils.CorrectMoney(lotSize * priceTick.Bid);
                        pendingOrder.SellAmount = lotSize;
                        break;

                    default:
                        throw new NotSupportedException();
                }
                // The order activates only when FreeMarginCheck returns a value above zero; zero
                // or less takes the rejection branch.
                if (account.FreeMarginCheck(instrument, priceTick, pendingOrder.OrderType, pendingOrder.Lot) > 0)
                {
                    pendingOrder.Margin = account.CalculateMargin(instrument, priceTick, pendingOrder.Lot);
                    switch (pendingOrder.OrderType)
                    {
                        case (int)EnmOrderType.OP_BUYLIMIT:
                        case (int)EnmOrderType.OP_BUYSTOP:
                            pendingOrder.OpenedTickID = priceTick.PriceTickID;
                            pendingOrder.OpenedDatetime = priceTick.Datetime;
                            // The requested level is replaced by the fill price Ask and the type
                            // by plain OP_BUY; the original pending type is not kept.
                            pendingOrder.OpenedPrice = priceTick.Ask;
                            pendingOrder.OrderType = (int)EnmOrderType.OP_BUY;
                            pendingOrder.SpreadAmount = CurrencyUtils.CorrectMoney(lotSize * priceTick.GetSpread());
                            if (pendingOrder.TakeProfitPrice > 0)
                            {
                                pendingOrder.TakeProfitAmount = CurrencyUtils.CorrectMoney(pendingOrder.BuyAmount * instrument.CorrectPrice(pendingOrder.TakeProfitPrice - pendingOrder.OpenedPrice));
                            }
                            if (pendingOrder.StopLossPrice > 0)
                            {
                                pendingOrder.StopLossAmount = CurrencyUtils.CorrectMoney(pendingOrder.BuyAmount * instrument.CorrectPrice(pendingOrder.StopLossPrice - pendingOrder.OpenedPrice));
                            }
                            break;

                        case (int)EnmOrderType.OP_SELLLIMIT:
                        case (int)EnmOrderType.OP_SELLSTOP:
                            pendingOrder.OpenedTickID = priceTick.PriceTickID;
                            pendingOrder.OpenedDatetime = priceTick.Datetime;
                            pendingOrder.OpenedPrice = priceTick.Bid;
                            pendingOrder.OrderType = (int)EnmOrderType.OP_SELL;
                            pendingOrder.SpreadAmount = CurrencyUtils.CorrectMoney(lotSize * priceTick.GetSpread());
                            if (pendingOrder.TakeProfitPrice > 0)
                            {
                                pendingOrder.TakeProfitAmount = CurrencyUtils.CorrectMoney(pendingOrder.SellAmount * instrument.CorrectPrice(pendingOrder.OpenedPrice - pendingOrder.TakeProfitPrice));
                            }
                            if (pendingOrder.StopLossPrice > 0)
                            {
                                pendingOrder.StopLossAmount = CurrencyUtils.CorrectMoney(pendingOrder.SellAmount * instrument.CorrectPrice(pendingOrder.OpenedPrice - pendingOrder.StopLossPrice));
                            }
                            break;

                        default:
                            throw new NotSupportedException();
                    }
                    // Once activated, the order gets its first closing values and its SpreadAmount
                    // is added to the account through AddBrokerSpread.
                    UpdateClosingValues(account, instrument, pendingOrder, priceTick);
                    account.AddBrokerSpread(pendingOrder.SpreadAmount);
                }
                else
                {
                    // On rejection, the open and close times are both set to this tick, a
                    // StringTable note is appended to Comment and the order is flagged closed.
                    // ProcessOpenOrders then skips it from this point on, though it stays in
                    // OpenedOrders.
                    pendingOrder.OpenedDatetime = priceTick.Datetime;
                    pendingOrder.ClosedDatetime = priceTick.Datetime;
                    pendingOrder.Comment += StringTable.GetString129();
                    pendingOrder.IsClosed = true;
                }
            }
        }

        /// <summary>
        /// Serves as the per-tick entry point, passing every order in account.OpenedOrders that is
        /// not yet closed to UpdateOrder. Closing only sets IsClosed, so closed orders remain in
        /// the list and are skipped on later ticks.
        /// </summary>
        public static void ProcessOpenOrders(ForexAccount account, Instrument instrument, PriceTick tick)
        {
            foreach (SPOrder order in account.OpenedOrders)
            {
                if (!order.IsClosed)
                {
                    UpdateOrder(account, instrument, order, tick);
                }
            }
        }

        private static void UpdateOrder(ForexAccount account, Instrument instrument, SPOrder order, PriceTick priceTick)
        {
            if (order.IsMarket)
            {
                UpdateClosingValues(account, instrument, order, priceTick);
                // MaxProfit and MinProfit track the best and worst NetProfitAmount seen over the
                // ticks the order was open.
                order.MaxProfit = Math.Max(order.MaxProfit, order.NetProfitAmount);
                order.MinProfit = Math.Min(order.MinProfit, order.NetProfitAmount);
                switch (order.OrderType)
                {
                    case (int)EnmOrderType.OP_BUY:
                        // A buy is judged at its close price Bid: take-profit when Bid reaches or
                        // passes the level upward, stop-loss when it reaches or passes it
                        // downward. Both checks run, and each appends its own comment.
                        if (order.TakeProfitPrice > 0 && order.ClosedPrice >= order.TakeProfitPrice)
                        {
                            order.IsClosed = true;
                            order.Comment += StringTable.GetString130();
                        }
                        if (order.StopLossPrice > 0 && order.ClosedPrice <= order.StopLossPrice)
                        {
                            order.IsClosed = true;
                            order.Comment += StringTable.GetString131();
                        }
                        break;

                    case (int)EnmOrderType.OP_SELL:
                        // A sell is judged at Ask with the directions reversed: with a take-profit
                        // of 1.2400, Ask 1.2395 closes it. The closing values computed above for
                        // this tick become its final figures, since closed orders are not updated
                        // again.
                        if (order.TakeProfitPrice > 0 && order.ClosedPrice <= order.TakeProfitPrice)
                        {
                            order.IsClosed = true;
                            order.Comment += StringTable.GetString130();
                        }
                        if (order.StopLossPrice > 0 && order.ClosedPrice >= order.StopLossPrice)
                        {
                            order.IsClosed = true;
                            order.Comment += StringTable.GetString131();
                        }
                        break;

                    default:
                        throw new NotSupportedException();
                }
            }
            else
            {
                ActivatePendingOrder(account, instrument, order, priceTick);
            }
        }

        /// <summary>
        /// Marks a market order to market at priceTick, setting the close price, the amount that
        /// closing would give back, the profit and, when the order spans calendar days, the swap.
        /// It runs on every tick while the order is open and once on opening or activation, so each
        /// field holds the latest tick's value.
        /// </summary>
        private static void UpdateClosingValues(ForexAccount account, Instrument instrument, SPOrder order, PriceTick priceTick)
        {
            switch (order.OrderType)
            {
                case (int)EnmOrderType.OP_BUY:
                    order.ClosedTickID = priceTick.PriceTickID;
                    order.ClosedDatetime = priceTick.Datetime;
                    // A buy is closed by selling the base at Bid: 10000 units bought for 12500 at
                    // Ask 1.2500 give back 12550 at Bid 1.2550, a profit of 50 in the counter
                    // symbol.
                    order.ClosedPrice = priceTick.Bid;
                    order.BackSymbol = order.SellSymbol;
                    order.BackAmount = CurrencyUtils.CorrectMoney(order.BuyAmount * order.ClosedPrice);
                    order.ProfitSymbol = order.SellSymbol;
                    order.ProfitAmount = CurrencyUtils.CorrectMoney(order.BackAmount - order.SellAmount);
                    // When the account's symbol is the bought base, the profit is converted by
                    // dividing by Ask: 50 / 1.2552 gives about 39.83.
                    if (order.BuySymbol == account.Symbol)
                    {
                        order.ProfitSymbol = order.BuySymbol;
                        order.ProfitAmount = CurrencyUtils.CorrectMoney(order.ProfitAmount / priceTick.Ask);
                    }
                    // Counts whole calendar days between the open date and the tick date, ignoring
                    // time of day, so an order opened late on one day and checked just after
                    // midnight counts one day.
                    double buyDays = (priceTick.Datetime.Date - order.OpenedDatetime.Date).TotalDays;
                    if (buyDays > 0)
                    {
                        // Swap is recomputed from the total day count and replaces the previous
                        // value; on the opening day it is left untouched.
                        order.Swap = CurrencyUtils.CorrectMoney(instrument.TickValue(priceTick) * order.Lot * instrument.SwapLong * buyDays);
                    }
                    break;

                case (int)EnmOrderType.OP_SELL:
                    order.ClosedTickID = priceTick.PriceTickID;
                    order.ClosedDatetime = priceTick.Datetime;
                    // A sell is closed by buying the base back at Ask: 10000 units sold for 12500
                    // at Bid 1.2500 cost 12450 at Ask 1.2450, so BackAmount is 12450 and the
                    // profit is 50.
                    order.ClosedPrice = priceTick.Ask;
                    order.BackSymbol = order.BuySymbol;
                    order.BackAmount = CurrencyUtils.CorrectMoney(order.SellAmount * order.ClosedPrice);
                    order.ProfitSymbol = order.BuySymbol;
                    order.ProfitAmount = CurrencyUtils.CorrectMoney(order.BuyAmount - order.BackAmount);
                    if (order.SellSymbol == account.Symbol)
                    {
                        order.ProfitSymbol = order.SellSymbol;
                        order.ProfitAmount = CurrencyUtils.CorrectMoney(order.ProfitAmount / priceTick.Ask);
                    }
                    double sellDays = (priceTick.Datetime.Date - order.OpenedDatetime.Date).TotalDays;
                    if (sellDays > 0)
                    {
                        order.Swap = CurrencyUtils.CorrectMoney(instrument.TickValue(priceTick) * order.Lot * instrument.SwapShort * sellDays);
                    }
                    break;

                default:
                    throw new NotSupportedException();
            }
        }
    }
}
