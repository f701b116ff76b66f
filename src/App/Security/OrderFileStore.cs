/*
 * Stores lists of SPOrder records in one file per Guid, in a data folder resolved from the
 * application root, using a FileHelpers engine built for the SPOrder record type. Initialize must
 * run before LoadOrders or SaveOrders, because it sets the folder path and the engine that both
 * use.
 */
using System.Collections.Generic;
using FileHelpers;
using System;
using DrasaVo.Core.Models;
using DrasaVo.Support;
using Text;

namespace App.Security
{
    public static class OrderFileStore
    {
        private static string _dataSourcePath;
        private static FileHelperEngine _filehelper;

        public static void Initialize()
        {
            _dataSourcePath = AppPaths.GetRootFilePath(StringTable.GetString11());
            // Only the first call builds the engine and creates the folder if absent; later calls
            // just refresh the path.
            if (_filehelper == null)
            {
                _filehelper = new FileHelperEngine(typeof(SPOrder));

                if (!System.IO.Directory.Exists(_dataSourcePath))
                {
                    System.IO.Directory.CreateDirectory(_dataSourcePath);
                }
            }
        }

        public static List<SPOrder> LoadOrders(Guid id)
        {
            object[] ordersArray = _filehelper.ReadFile(GetRecordFilePath(id)) as object[];
            SPOrder[] orders = ordersArray as SPOrder[];
            return new List<SPOrder>(orders);
        }

        public static void SaveOrders(List<SPOrder> list, Guid id)
        {
            _filehelper.WriteFile(GetRecordFilePath(id), list);
        }

        /// <summary>
        /// The file name is the Guid text plus a fixed suffix, so each id maps to exactly one file.
        /// </summary>
        private static string GetRecordFilePath(Guid id)
        {
            return System.IO.Path.Combine(_dataSourcePath, id.ToString() + StringTable.GetString12());
        }
    }
}
