using System;
using System.Reflection;

namespace App
{
    /// <summary>
    /// The product's name and version, as the window titles show them.
    /// </summary>
    public static class ProductInfo
    {
        public static string GetProductVersion()
        {
            var product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(typeof(ProductInfo).Assembly, typeof(AssemblyProductAttribute));
            return product.Product + " " + Dialogs.Program.AppVersion;
        }
    }
}
