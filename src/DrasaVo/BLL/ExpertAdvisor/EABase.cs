/*
 * Base for expert advisors driven by an MqlContext: Attach moves the init, tick and deinit
 * handlers from any previous context to the new one and routes them to the abstract OnInit, OnTick
 * and OnDeinit. Subclasses can supply indicators bound to the same context, reset properties to
 * their DefaultValue, and round-trip through XML as EABase using the known type list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using App.Security;
using DrasaVo.BLL.IndicatorBase;
using Dortavik.Library.Utils;

namespace DrasaVo.BLL.ExpertAdvisor
{
	[DebuggerStepThrough]
	[XmlInclude(typeof(DortavikEA))]
	public abstract class EABase
	{
		protected MqlContext Executor;

		protected bool m_drasaVo = true;

		[Category("EA Info")]
		public abstract string Name { get; }

		[Category("EA Info")]
		public abstract string Description { get; }

		protected abstract int OnInit();
		protected abstract int OnTick();
		protected abstract int OnDeinit();

		public virtual double StartLot { get; set; }

		public virtual List<IndicatorItem> GetIndicators()
		{
			return new List<IndicatorItem>();
		}

		public virtual void Attach(MqlContext executor, bool attachIndicators, bool initializeIndicators)
		{
			if (attachIndicators)
			{
				foreach (Indicator indicator in GetIndicators())
				{
					indicator.SetMQLExecuter(executor, initializeIndicators);
				}
			}

			// Unsubscribing from the old context first keeps a reattached advisor from receiving
			// each event from both contexts; passing null just detaches.
			if (Executor != null)
			{
				Executor.InitHandler -= HandleInit;
				Executor.StartHandler -= HandleTick;
				Executor.DeinitHandler -= HandleDeinit;
			}

			Executor = executor;

			if (Executor != null)
			{
				Executor.InitHandler += HandleInit;
				Executor.StartHandler += HandleTick;
				Executor.DeinitHandler += HandleDeinit;
			}
		}

		protected void ApplyDefaults()
		{
			DefaultValueAttribute attribute;
			foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this))
			{
				// Only properties carrying a DefaultValueAttribute are set; all others keep their
				// current values.
				attribute = (DefaultValueAttribute)property.Attributes[typeof(DefaultValueAttribute)];
				if (attribute != null)
				{
					property.SetValue(this, attribute.Value);
				}
			}
		}

		public string SerializeToXml()
		{
			return SerializeUtils.XmlSerialize<EABase>(this, SerializationTypes.GetKnownTypes());
		}

		public static EABase FromXml(string xml)
		{
			return SerializeUtils.XmlDeserialize<EABase>(xml, SerializationTypes.GetKnownTypes());
		}

		private int HandleInit()
		{
			return OnInit();
		}

		private int HandleTick()
		{
			return OnTick();
		}

		private int HandleDeinit()
		{
			return OnDeinit();
		}
	}
}
