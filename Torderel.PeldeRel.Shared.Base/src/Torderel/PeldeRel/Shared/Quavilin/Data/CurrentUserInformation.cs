/*
 * Exposes the signed-in user's names, id, group memberships, administrator flag and effective user
 * ids by forwarding every property read to the current-user aggregation service. The object stores
 * none of these values itself, so each read returns whatever that service reports at that moment.
 * Only the service reference is cached, and it is resolved on first use.
 */
using System.Collections.Generic;
using Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.PrivateInterfaces;

namespace Torderel.PeldeRel.Shared.Quavilin.Data
{
  #region class CurrentUserInformation

  /// <summary>
  /// Represents current 'DmsUser'-information (in the sense of the user performing an operation).
  /// </summary>
  /// <remarks>
  /// Important: [currently] this class [must] be "kept in sync" with DataAccessDotNet.AuthorizationDatabase.CurrentUserInformation!
  /// </remarks>
  [DmsDto(typeof(ICurrentUserInformation))]
  public class CurrentUserInformation: DmsBaseDto, ICurrentUserInformation
  {

    #region Public properties

    public string FullName
    {
      get
      {
        return CurrentUserAggregationService.FullName;
      }
    }


    public string LoginName
    {
      get
      {
        return CurrentUserAggregationService.LoginName;
      }
    }


    public string LongName
    {
      get
      {
        return CurrentUserAggregationService.LongName;
      }
    }


    public int UserId
    {
      get
      {
        return CurrentUserAggregationService.UserId;
      }
    }


    public IEnumerable<string> MemberGroups
    {
      get
      {
        return CurrentUserAggregationService.MemberGroups;
      }
    }


    public bool IsInAdministratorGroup
    {
      get
      {
        return CurrentUserAggregationService.IsInAdministratorGroup;
      }
    }


    public IEnumerable<int> EffectiveUserIds
    {
      get
      {
        return CurrentUserAggregationService.EffectiveUserIds;
      }
    }

    #endregion

    #region Private properties

    /// <summary>
    /// Resolves the service through DmsServiceProvider on first access and caches it. A null result
    /// is not cached, so the next access tries the lookup again.
    /// </summary>
    private IDmsCurrentUserAggregationService CurrentUserAggregationService
    {
      get
      {
        if (_systemAdministrationService == null)
        {
          _systemAdministrationService = DmsServiceProvider.GetService<IDmsCurrentUserAggregationService>();
        }
        return _systemAdministrationService;
      }
    }

    #endregion

    #region Private Data fields

    /// <summary>
    /// Holds the resolved aggregation service; it stays null until a property is first read.
    /// </summary>
    private IDmsCurrentUserAggregationService _systemAdministrationService;

    #endregion
  }

  #endregion


}
