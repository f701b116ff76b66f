using System;
using System.Collections.Generic;
using System.IO;
using Dortavik.Library.Utils;
using DrasaVo.Core.Models;
using DrasaVo.Support;

namespace Charting
{
    /// <summary>
    /// The instruments the program knows. Setting the list raises InstrumentChanged, so every
    /// instrument box shows the new one. The list is kept in a file under the root folder: Load
    /// reads it (at the program's start), Save writes it.
    /// </summary>
    public static class InstrumentRegistry
    {
        private const string FileName = "instruments.xml";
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

        /// <summary>
        /// A missing file gives an empty list.
        /// </summary>
        public static void Load()
        {
            string path = AppPaths.GetRootFilePath(FileName);
            Instruments = File.Exists(path) ? SerializeUtils.XmlDeserialize<List<Instrument>>(File.ReadAllText(path)) : new List<Instrument>();
        }

        public static void Save()
        {
            File.WriteAllText(AppPaths.GetRootFilePath(FileName), SerializeUtils.XmlSerialize(new List<Instrument>(instruments)));
        }
    }
}
