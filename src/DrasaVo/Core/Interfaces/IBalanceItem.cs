/*
 * One point in a balance history: a timestamp and the balance at that time.
 */
using System;

namespace DrasaVo.Core.Interfaces
{
    public interface IBalanceItem
    {
        DateTime Datetime { get; }
        double Balance { get; }
    }
}
