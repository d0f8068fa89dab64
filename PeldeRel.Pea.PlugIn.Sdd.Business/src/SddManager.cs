/*
 * Service front end that hands out dispatch-object collections. It gets an empty collection from
 * the business object manager, then asks the data controller to fill it for a domain, optionally
 * narrowed by a guid or a last-synchronisation time. Both helpers come from the injected work
 * item's services: the business object manager is resolved once and cached, and the controller is
 * resolved on every access.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
    #region Using Directives

    using System;
	using PeldeRel.Pea.PlugIn.Sdd.Data;
    using PeldeRel.Pea.PlugIn.Sdd.Interface;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.WorkItemModel;
	using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.ServiceModel;
    using Torderel.Sdd.Data.ClientInterfaces;
    using System.Xml.Linq;

    #endregion

    [Service(typeof(ISddManager))]
	public class SddManager : ISddManager
    {
        #region Members

		/// <summary>
		/// Null until first use unless set through the setter; a value assigned from outside
		/// replaces the work-item lookup.
		/// </summary>
		private ISddBusinessObjectManager sddBusinessObjectManager;
        private WorkItem workItem;

        #endregion

        #region Properties

        public ISddBusinessObjectManager SddBusinessObjectManager
        {
            get
            {
                // Resolved from the work item's services on the first read and reused afterwards.
                if (this.sddBusinessObjectManager == null)
                    this.sddBusinessObjectManager = this.workItem.Services.Get<ISddBusinessObjectManager>();
                return this.sddBusinessObjectManager;
            }
            set
            {
				this.sddBusinessObjectManager = value;
            }
        }

        public ISddController SddController
        {
            get
            {
                // Looked up on every access and never cached, so each call asks the work item
                // again.
                return this.workItem.Services.Get<ISddController>(true); 
            }
		}

        #endregion

		[InjectionConstructor]
        public SddManager([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        #region Methods

        #region ISddManager Members

        public ISddObjectCollection NewSddObjectCollection()
        {
            return this.SddBusinessObjectManager.NewSddObjectCollection();
        }

        public void GetRecipients(int domainId, ISddObjectCollection sddObjectCollection)
        {
            // Fills the caller's existing collection in place; no new collection is created and
            // nothing is returned.
            this.SddController.FillRecipientsOfSddObject(domainId, sddObjectCollection);
        }

        public ISddObjectCollection GetSddObjectByGuid(int domainId, string guid, string nation)
        {
            var sddObjectCollection = this.SddBusinessObjectManager.NewSddObjectCollection();

            this.SddController.FillSddObject(domainId, guid, nation, 0, DateTime.MinValue, sddObjectCollection);

            return sddObjectCollection;
        }

        public void GetMailAdresses(ISddObject partner, IMailInfoCollection mailInfoCollection)
        {
            // Reads the partner's recipients from the master data again and adds each e-mail link
            // of them to the caller's collection, the first one as standard.
            var sddObjectCollection = this.SddBusinessObjectManager.NewSddObjectCollection();
            sddObjectCollection.Add(partner);
            this.SddController.FillRecipientsOfSddObject((int) partner.DomainId, sddObjectCollection);

            foreach (IRecipient recipient in partner.Recipients)
            {
                foreach (ICommunicationRelation communication in recipient.CommunicationRelations)
                {
                    if (communication.Media == EnumCommunicationMedia.Email)
                    {
                        IMailInfo mailInfo = mailInfoCollection.AddNew();
                        mailInfo.Mail = communication.Number;
                        mailInfo.IsStandard = mailInfoCollection.Count == 1;
                        mailInfo.AdressType = partner.Name;
                    }
                }
            }
        }

        public void WriteMailInfoToSdd(ISddObject partner, IMailInfo mailInfo, EnumSddObjectType type)
        {
            // Adds the address as an e-mail link to the quick information of the partner's person or company (the
            // type asked for, else the partner's own; a partner of neither kind: its company, else its person), where
            // GetMailAdresses reads it again.
            if (type == EnumSddObjectType.Unknown)
                type = partner.Type;
            string id = type == EnumSddObjectType.NATPERSON ? partner.NatuerlichePersonId
                : type == EnumSddObjectType.Unknown && string.IsNullOrEmpty(partner.UnternehmenId) ? partner.NatuerlichePersonId
                : partner.UnternehmenId;
            if (string.IsNullOrEmpty(id))
                throw new InvalidOperationException("The partner " + partner.Name + " has no person or company in the master data.");

            var data = new XElement("Kommunikationsverbindungen",
                new XElement("Kommunikationsverbindung",
                    new XElement("Medium", (int) PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.EnumOptional.VkMediumEmail),
                    new XElement("Nummer", mailInfo.Mail),
                    new XElement("Notiz", mailInfo.Description)));
            Request request = this.workItem.Services.Get<IRequestHelper>(true).CreateDataObjectAccessWriteRequest(
                "SchnellInformation", "Torderel.Sdd.Contract.Browse.1.2", "Torderel.DataEnvironment.Default",
                new XElement("filter", id).ToString(), data.ToString());
            using (this.workItem.Services.Get<IRequestHandler>(true).Execute(request, true))
            {
            }
        }

        #endregion 
        #endregion

		#region "Unverändert übernommen"
        #region ISddManager Members


        public ISddObjectCollection GetSddObjectCollection(int domainId)
        {
            var sddObjectCollection = this.SddBusinessObjectManager.NewSddObjectCollection();

            // All three Get methods use this call shape: only the guid (second argument) or the
            // time (fifth) varies, while the third argument is always empty and the fourth always
            // zero.
            this.SddController.FillSddObject(domainId, "", "", 0, DateTime.MinValue, sddObjectCollection);

			return sddObjectCollection;
		}

        public ISddObjectCollection GetSddObjectByGuid(int domainId, string guid)
        {
            var sddObjectCollection = this.SddBusinessObjectManager.NewSddObjectCollection();

            this.SddController.FillSddObject(domainId, guid, "", 0, DateTime.MinValue, sddObjectCollection);

			return sddObjectCollection;
		}

        public ISddObjectCollection GetSddObjectCollection(int domainId, DateTime lastSynchTime)
        {
            var sddObjectCollection = this.SddBusinessObjectManager.NewSddObjectCollection();

            // Differs from the domain-only overload solely by passing lastSynchTime instead of
            // DateTime.MinValue.
            this.SddController.FillSddObject(domainId, "", "", 0, lastSynchTime, sddObjectCollection);

			return sddObjectCollection;
        }

        #endregion 
		#endregion
    }
}
