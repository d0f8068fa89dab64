/*
 * Extends index mask presentations with a check that rejects data while the assistant is enabled
 * and the index mask's client field carries a warning. ObjectIsValid reloads the saved settings on
 * every read and falls back to a new PeaSettings when none are stored. If ObjectToValidate is
 * AnalyserData, it then looks for the item keyed "IndexMask.Client". The data is invalid only when
 * that item's first alternative has Warning "1"; any other object, a missing item or a disabled
 * assistant counts as valid.
 */
using System.Linq;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.Client.DmsClassic.InternalInterface.BusinessObjects;
using AnalyserData = PeldeRel.Recognition.ServiceContracts.BusinessObjects.AnalyserData;
using AnalyserDataItem = PeldeRel.Recognition.ServiceContracts.BusinessObjects.AnalyserDataItem;
using Torderel.PeldeRel.DocTrayPlugIn.Business;
using Torderel.PeldeRel.DocTrayPlugIn.Presentation;
using PeldeRel.Dokumentekorb.Data;
using Torderel.Framework.Extenders;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Pea.Client.DmsClassic.Business
{
	[CustomIndexDataValidatorExtender(typeof(IClientValidatorExtender))]
	public class PeaClientValidatorExtender : IClientValidatorExtender, ICustomIndexDataValidatorExtender, IExtender
	{
		private IPeaSaveManager PeaSaveManager
		{
			get
			{
				return this.peaSaveManager ?? (this.peaSaveManager = this.workItem.Services.Get<IPeaSaveManager>());
			}
		}

		private bool IsPeaEnabled
		{
			get
			{
				return (this.PeaSaveManager.LoadSettings<PeaSettings>() ?? new PeaSettings()).PeaSetupSettings.IsPeaEnabled;
			}
		}

		[InjectionConstructor]
		public PeaClientValidatorExtender([ServiceDependency] WorkItem workItem)
		{
			this.workItem = workItem;
		}

		/// <summary>
		/// Only presentations implementing IIndexMaskPresentation receive this validator.
		/// </summary>
		public bool CanExtend(object extendee, IExtenderContext extenderContext)
		{
			return extendee is IIndexMaskPresentation;
		}

		public bool IsActive
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		public object ObjectToValidate { get; set; }

		public bool ObjectIsValid
		{
			get
			{
				if (this.IsPeaEnabled)
				{
					AnalyserData analyserData = this.ObjectToValidate as AnalyserData;
					if (analyserData != null)
					{
						// Only the first item with this key is checked.
						AnalyserDataItem analyserDataItem = analyserData.Item.FirstOrDefault((AnalyserDataItem d) => d.Key == "IndexMask.Client");
						if (analyserDataItem != null && analyserDataItem.Alternative[0].Warning == "1")
						{
							return false;
						}
					}
				}
				return true;
			}
			set
			{
			}
		}

		private readonly WorkItem workItem;

		private IPeaSaveManager peaSaveManager;
	}
}
