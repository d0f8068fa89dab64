/*
 * Prepares parameters for the business-partner browsing of the Sdd UI and looks up partner
 * numbers, both through a lazily resolved ISddDataAccess. GetBusinessPartnerBrowsingInfo fixes the
 * browsing type and adds a partner-type filter for persons and organizations. It adds the company
 * filter only when the company number resolves to a client.
 */
using System;
using Torderel.PeldeRel.DocTrayPlugIn.Interface.Business.Sdd;
using Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Sdd.UI.ClientInterfaces;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business.Sdd
{
   public class SddBrowsingManager : ISddBrowsingManager
   {
      private ISddDataAccess sddDataAccess;

      /// <summary>
      /// Resolved from the work item's services on first access and cached in sddDataAccess; each
      /// access is traced together with its result.
      /// </summary>
      protected ISddDataAccess SddDataAccess
      {
         get
         {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
            {
               var result = this.sddDataAccess ?? (this.sddDataAccess = this.workItem.Services.Get<ISddDataAccess>());
               Tracer.SetMethodReturnValue(result);
               return result;
            }
         }
      }

      private readonly WorkItem workItem;

      [InjectionConstructor]
      public SddBrowsingManager([ServiceDependency] WorkItem workItem) =>  this.workItem = workItem;
      public BrowsingInfo GetBusinessPartnerBrowsingInfo(string company, BusinessPartnerTypes businessPartnerType)
      {
         var result = new BrowsingInfo() { BrowsingType = "BrowsingType://Torderel.Sdd.Ui.Browsing/Geschaeftspartner" };


         // Only Person and Organization add a type parameter; any other value leaves the browsing
         // unfiltered by type.
         switch (businessPartnerType)
         {
            case BusinessPartnerTypes.Person:
               result.CustomParameters.Add("Torderel.Sdd.Ui.ClientInterfaces.Browsing.UseCases.GeschaeftspartnerBrowsing.Typ","S01500");
               break;
            case BusinessPartnerTypes.Organization:
               result.CustomParameters.Add("Torderel.Sdd.Ui.ClientInterfaces.Browsing.UseCases.GeschaeftspartnerBrowsing.Typ","S01501");
               break;
         }

         // company must be a decimal number within the ulong range, otherwise ulong.Parse throws
         // before any lookup happens.
         var client = SddDataAccess.ReadSingleClient(ulong.Parse(company));

         // If no client is found, the result is returned without a company parameter.
         if (client != null)
         {
            result.CustomParameters.Add("Torderel.Sdd.Ui.ClientInterfaces.Browsing.UseCases.GeschaeftspartnerBrowsing.Firma", client.ID.ToString());
         }

         return result;
      }

      public string GetBusinessPartnerNumberById(Guid id, BusinessPartnerTypes businessPartnerType)
      {
         // Passes id and type straight to the data access and returns its value unchanged.
         return this.SddDataAccess.ReadSddBusinesspartnerNumberById(id, businessPartnerType);
      }
   }
}
