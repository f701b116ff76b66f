using System;
using System.Collections.Generic;
using System.IO;
using DrasaVo.Core.Models;
using Dortavik.Library.Utils;

namespace DrasaVo.Support
{
    /// <summary>
    /// Keeps the data sources that rules are played on as one XML list in a file under the root
    /// folder; Load must run before the other members.
    /// </summary>
    public static class DataSourceStore
    {
        private static string filePath;
        private static List<DataSource> dataSources;

        /// <summary>
        /// A missing file gives an empty list.
        /// </summary>
        public static void Load()
        {
            filePath = AppPaths.GetRootFilePath(Text.StringTable.GetString583());
            dataSources = File.Exists(filePath) ? SerializeUtils.XmlDeserialize<List<DataSource>>(File.ReadAllText(filePath)) : new List<DataSource>();
        }

        public static List<DataSource> GetDataSources()
        {
            return dataSources;
        }

        /// <summary>
        /// A source with an empty ID gets a new one and is added; any other replaces the source
        /// with its ID.
        /// </summary>
        public static void Save(DataSource dataSource)
        {
            if (dataSource.DataSourceID == Guid.Empty)
                dataSource.DataSourceID = Guid.NewGuid();
            int index = dataSources.FindIndex(d => d.DataSourceID == dataSource.DataSourceID);
            if (index < 0)
                dataSources.Add(dataSource);
            else
                dataSources[index] = dataSource;
            File.WriteAllText(filePath, SerializeUtils.XmlSerialize(dataSources));
        }
    }
}
