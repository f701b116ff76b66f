using System;
using System.Collections.Generic;
using DrasaVo.Core.Models;

namespace Charting
{
    /// <summary>
    /// The instruments the program knows. Setting the list raises InstrumentChanged, so every
    /// instrument box shows the new one.
    /// </summary>
    public static class InstrumentRegistry
    {
        private static IEnumerable<Instrument> instruments = new List<Instrument>();

        public static event EventHandler InstrumentChanged;

        public static IEnumerable<Instrument> Instruments
        {
            get { return instruments; }
            set
            {
                instruments = value ?? new List<Instrument>();
                InstrumentChanged?.Invoke(null, EventArgs.Empty);
            }
        }
    }
}
