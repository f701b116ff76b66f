/*
 * A currency pair given as base and counter codes, comparable for equality with other pairs.
 */
using System;
using DrasaVo.Core.Enums;

namespace DrasaVo.Core.Interfaces
{
    public interface ICurrencyPair : IEquatable<ICurrencyPair>
    {
        CurrencyEnums SymbolBase { get; set; }
        CurrencyEnums SymbolCounter { get; set; }
    }
}
