/*
 * Saves an order or a client together with its linked records inside one database transaction.
 * Each public write opens a recorder scope and gets a connection handler, then begins the
 * transaction. It saves every linked record that is not null through an accessor for that record's
 * type, and only then runs the base write for the parent. The transaction is committed last. Each
 * accessor is fetched from the data-model access service on first use and kept in a field. Later
 * writes on the same instance reuse it.
 */
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.DataAccess
{
  #region  Order

  /// <summary>
  /// The argument matches what the access service builds for IOrder with no context infos
  /// ("IOrder_CompositeService"), so a plain AsDataModelAccess&lt;IOrder&gt;() call is answered by
  /// this class.
  /// </summary>
  [DmsService(typeof(IOrder), Argument = "IOrder_CompositeService")]
  public sealed class OrderDataModelCompositeService : DmsDataModelCompositeService<IOrder>
  {
    #region Privates

    /// <summary>
    /// One accessor per linked record type. Each stays null until its property is first read and is
    /// then reused for every later save.
    /// </summary>
    IDmsDataModelAccess<ICostCentre> _costCentreDataModelAccess;
    IDmsDataModelAccess<IBranch> _branchDataModelAccess;
    IDmsDataModelAccess<ISubjectGroup> _subjectGroupDataModelAccess;
    IDmsDataModelAccess<ICompany> _companyDataModelAccess;
    IDmsDataModelAccess<IClient> _clientDataModelAccess;

    
     #endregion

    
    #region Properties

    /// <summary>
    /// Asks for the accessor without context infos, so the access service hands back the instance
    /// it caches per type. If the service returns null, the field stays null and the next read asks
    /// again.
    /// </summary>
    IDmsDataModelAccess<ICostCentre> CostCentreDataModelAccess
    {
      get
      {
        return this._costCentreDataModelAccess ??
          (this._costCentreDataModelAccess = this.DataModelAccessService.AsDataModelAccess<ICostCentre>());
      }
    }
    
    IDmsDataModelAccess<IBranch> BranchDataModelAccess
    {
      get
      {
        return this._branchDataModelAccess ??
          (this._branchDataModelAccess = this.DataModelAccessService.AsDataModelAccess<IBranch>());
      }
    }
    
    IDmsDataModelAccess<ISubjectGroup> SubjectGroupDataModelAccess
    {
      get
      {
        return this._subjectGroupDataModelAccess ??
          (this._subjectGroupDataModelAccess = this.DataModelAccessService.AsDataModelAccess<ISubjectGroup>());
      }
    }
    
    IDmsDataModelAccess<ICompany> CompanyDataModelAccess
    {
      get
      {
        return this._companyDataModelAccess ??
          (this._companyDataModelAccess = this.DataModelAccessService.AsDataModelAccess<ICompany>());
      }
    }
    
    IDmsDataModelAccess<IClient> ClientDataModelAccess
    {
      get
      {
        return this._clientDataModelAccess ??
          (this._clientDataModelAccess = this.DataModelAccessService.AsDataModelAccess<IClient>());
      }
    }

    
     #endregion

    /// <summary>
    /// The linked records are written before the order, so by the time the order row is written
    /// they already exist within the same transaction.
    /// </summary>
    public override void Insert(IOrder order)
    {
      using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.OrderDataModelCompositeServiceModule.Insert))
      {
        using (IConnectionHandler connectionHandler = this.DataModelConnectionManager.GetConnectionHandler())
        {

          // The transaction is begun on the handler that wraps both the child saves and the base
          // write, so all of them belong to one unit.
          connectionHandler.BeginTransaction();

          this.SaveChildDtos(order);

          base.Insert(order);
          
          // Reached only if every child save and the base insert returned without throwing; an
          // exception skips the commit and leaves the using block.
          connectionHandler.CommitTransaction();
        }
      }
    }

    /// <summary>
    /// Same sequence as Insert: child records first, then the base update, then the commit.
    /// </summary>
    public override void Update(IOrder order)
    {
      using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.OrderDataModelCompositeServiceModule.Update))
      {
        using (IConnectionHandler connectionHandler = this.DataModelConnectionManager.GetConnectionHandler())
        {

          connectionHandler.BeginTransaction();

          this.SaveChildDtos(order);
          base.Update(order);
          
          connectionHandler.CommitTransaction();
        }
      }
    }

    /// <summary>
    /// Same sequence again, with the base Save as the final write before the commit.
    /// </summary>
    public override void Save(IOrder order)
    {
      using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.OrderDataModelCompositeServiceModule.Save))
      {
        using (IConnectionHandler connectionHandler = this.DataModelConnectionManager.GetConnectionHandler())
        {

          connectionHandler.BeginTransaction();

          this.SaveChildDtos(order);
          base.Save(order);
          
          connectionHandler.CommitTransaction();
        }
      }
    }
    
    /// <summary>
    /// Saves the cost centre, branch, subject group, company and client in that fixed order. Null
    /// references are skipped, so an order with no links writes nothing here.
    /// </summary>
    void SaveChildDtos(IOrder order)
    {
      if (order.CostCentre != null)
      {
        this.CostCentreDataModelAccess.Save(order.CostCentre);
      }
      
      if (order.Branch != null)
      {
        this.BranchDataModelAccess.Save(order.Branch);
      }
      
      if (order.SubjectGroup != null)
      {
        this.SubjectGroupDataModelAccess.Save(order.SubjectGroup);
      }
      
      if (order.Company != null)
      {
        this.CompanyDataModelAccess.Save(order.Company);
      }
      
      if (order.Client != null)
      {
        this.ClientDataModelAccess.Save(order.Client);
      }      
    }
  }

  #endregion
  

  #region  Client

  /// <summary>
  /// Answers AsDataModelAccess&lt;IClient&gt;() without context infos, because the attribute
  /// argument equals the default "IClient_CompositeService".
  /// </summary>
  [DmsService(typeof(IClient), Argument = "IClient_CompositeService")]
  public sealed class ClientDataModelCompositeService : DmsDataModelCompositeService<IClient>
  {
    #region Privates

    /// <summary>
    /// Lazily filled accessors for the three record types a client links to.
    /// </summary>
    IDmsDataModelAccess<IBranch> _branchDataModelAccess;
    IDmsDataModelAccess<ISubjectGroup> _subjectGroupDataModelAccess;
    IDmsDataModelAccess<ICompany> _companyDataModelAccess;

    
     #endregion

    
    #region Properties

    IDmsDataModelAccess<IBranch> BranchDataModelAccess
    {
      get
      {
        return this._branchDataModelAccess ??
          (this._branchDataModelAccess = this.DataModelAccessService.AsDataModelAccess<IBranch>());
      }
    }
    
    IDmsDataModelAccess<ISubjectGroup> SubjectGroupDataModelAccess
    {
      get
      {
        return this._subjectGroupDataModelAccess ??
          (this._subjectGroupDataModelAccess = this.DataModelAccessService.AsDataModelAccess<ISubjectGroup>());
      }
    }
    
    IDmsDataModelAccess<ICompany> CompanyDataModelAccess
    {
      get
      {
        return this._companyDataModelAccess ??
          (this._companyDataModelAccess = this.DataModelAccessService.AsDataModelAccess<ICompany>());
      }
    }

    
     #endregion

    /// <summary>
    /// The company, branch and subject group are saved first, then the client, all within one
    /// transaction that is committed last.
    /// </summary>
    public override void Insert(IClient client)
    {
      using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.ClientDataModelCompositeServiceModule.Insert))
      {
        using (IConnectionHandler connectionHandler = this.DataModelConnectionManager.GetConnectionHandler())
        {

          connectionHandler.BeginTransaction();

          this.SaveChildDtos(client);

          base.Insert(client);
          
          connectionHandler.CommitTransaction();
        }
      }
    }

    public override void Update(IClient client)
    {
      using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.ClientDataModelCompositeServiceModule.Update))
      {
        using (IConnectionHandler connectionHandler = this.DataModelConnectionManager.GetConnectionHandler())
        {

          connectionHandler.BeginTransaction();

          this.SaveChildDtos(client);
          base.Update(client);
          
          connectionHandler.CommitTransaction();
        }
      }
    }

    public override void Save(IClient client)
    {
      using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.ClientDataModelCompositeServiceModule.Save))
      {
        using (IConnectionHandler connectionHandler = this.DataModelConnectionManager.GetConnectionHandler())
        {

          connectionHandler.BeginTransaction();

          this.SaveChildDtos(client);
          base.Save(client);
          
          connectionHandler.CommitTransaction();
        }
      }
    }
    
    /// <summary>
    /// Writes company, branch and subject group in that order and skips any that are null.
    /// </summary>
    void SaveChildDtos(IClient client)
    {
      
      if (client.Company != null)
      {
        this.CompanyDataModelAccess.Save(client.Company);
      }
      
      if (client.Branch != null)
      {
        this.BranchDataModelAccess.Save(client.Branch);
      }
      
      if (client.SubjectGroup != null)
      {
        this.SubjectGroupDataModelAccess.Save(client.SubjectGroup);
      }      
    }
  }

  #endregion
  
}
