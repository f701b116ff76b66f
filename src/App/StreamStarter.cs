/*
 * Passes the stream from ChartResources.BundledPriceDataStream straight to StreamImporter.Import.
 */
namespace App
{
    public static class StreamStarter
    {
        public static void Run()
        {
            StreamImporter.Import(ChartResources.BundledPriceDataStream());
        }
    }
}
