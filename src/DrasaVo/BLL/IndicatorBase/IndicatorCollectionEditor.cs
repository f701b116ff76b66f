using System;
using System.ComponentModel.Design;
using System.Linq;
using DrasaVo.Support;

namespace DrasaVo.BLL.IndicatorBase
{
    /// <summary>
    /// Edits an expert advisor's list of indicators in the property grid; Add offers every known
    /// indicator, sorted by category and name.
    /// </summary>
    public class IndicatorCollectionEditor : CollectionEditor
    {
        public IndicatorCollectionEditor(Type type)
            : base(type)
        {
        }

        protected override Type[] CreateNewItemTypes()
        {
            return SerializationTypes.GetKnownTypes()
                .Select(type => (Indicator)Activator.CreateInstance(type))
                .OrderBy(indicator => indicator, IndicatorComparers.GetInstance())
                .Select(indicator => indicator.GetType())
                .ToArray();
        }
    }
}
