/*
 * Service registered as ISddBusinessObjectManager that creates empty dispatch-object collections,
 * passing itself into each new SddObjectCollection.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
    #region Using Directives

    using PeldeRel.Pea.PlugIn.Sdd.Interface;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.WorkItemModel;
    using Torderel.Framework.ObjectBuilder; 

    #endregion

    [Service(typeof(ISddBusinessObjectManager))]
    public class SddBusinessObjectManager : ISddBusinessObjectManager
    {

        #region ISddBusinessObjectManager Members

        public ISddObjectCollection NewSddObjectCollection()
        {
            // A new collection on every call; nothing is cached or shared between callers.
            return new SddObjectCollection(this);
        }

        public IMailInfoCollection NewMailInfoCollection()
        {
            return new MailInfoCollection();
        }

        #endregion
    }
}
