/*
 * Serves as a base for composite services over document records, each tied to a non-empty document
 * context that the subclass passes in. On first read it asks the service provider for the document
 * data manager, using an argument built from that context. It sets the work-item unit on that
 * manager and keeps it for later calls.
 */
using System;
using System.Threading;

using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;

using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.Shared.Base.Data.DataAccess
{
  public abstract class DocumentDataModelCompositeService : DmsDataModelCompositeService<IDmsDocument>
  {
    IDmsDataModelAccess<IDmsDocument> _documentDataManager;

    /// <summary>
    /// An empty context is rejected as well as null, because the context is the only part of the
    /// provider argument that tells one document service from another.
    /// </summary>
    protected DocumentDataModelCompositeService(String documentContext)
    {
      if (String.IsNullOrEmpty(documentContext))
      {
        throw new ArgumentNullException("documentContext", "NO document-context given!");
      }

      this.DocumentContext = documentContext;
    }

    protected IDmsDataModelAccess<IDmsDocument> DocumentDataModelManager
    {
      get
      {
        if (_documentDataManager == null)
        {
          _documentDataManager = LazyInitializer.EnsureInitialized
            <IDmsDataModelAccess<IDmsDocument>>(ref _documentDataManager,
              () =>
              {
                _documentDataManager = DmsServiceProvider.GetService(typeof(IDmsDocument), MakeDocumentDataManagerArgument())
                  as IDmsDataModelAccess<IDmsDocument>;

                if (_documentDataManager != null)
                {
                  // we MUST set the workitem-unit before call(s) GetData() !
                  _documentDataManager.AsEnvironmentInfoExtensible().SetEnvironmentInfoUnit(this.WorkItem);
                }

                return _documentDataManager;
              });
        }

        return _documentDataManager;
      }
    }

    private String DocumentContext { get; set; }

    /// <summary>
    /// Joins the interface name, "DataManager" and the context with underscores, so context "X"
    /// gives "IDmsDocument_DataManager_X".
    /// </summary>
    private String MakeDocumentDataManagerArgument()
    {
      return String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}{1}{2}{3}{4}",
        typeof(IDmsDocument).Name, "_",
        "DataManager", "_",
        this.DocumentContext);
    }
  }
}
