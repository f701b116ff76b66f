using System;
using System.ComponentModel;

namespace DrasaVo.Core.Trading
{
    /// <summary>
    /// The step an optimisation of an advisor setting starts with.
    /// </summary>
    public static class StepCalculator
    {
        /// <summary>
        /// A tenth of the setting's default value, and at least 1; the setting is the property
        /// (a PropertyDescriptor) that the rule dialog offers.
        /// </summary>
        public static int Calculate(object parameter)
        {
            PropertyDescriptor property = parameter as PropertyDescriptor;
            DefaultValueAttribute defaultValue = property == null ? null : (DefaultValueAttribute)property.Attributes[typeof(DefaultValueAttribute)];
            int value = defaultValue == null ? 0 : Convert.ToInt32(defaultValue.Value);
            return Math.Max(1, Math.Abs(value) / 10);
        }
    }
}
