/*
 * The signed-in user as the DMS knows it: the Windows login name and the user's row of the user schema (XSUSR_SCHEMA,
 * read through the DMS data-model access), whose id is the user's effective id in the documents' access lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.PeldeRel.Shared.PrivateInterfaces;

namespace Torderel.PeldeRel.Shared.Quavilin.Data
{
  [DmsService(typeof(IDmsCurrentUserAggregationService))]
  public sealed class DmsCurrentUserAggregationService : IDmsCurrentUserAggregationService
  {
    private IUserSchema _user;

    public string FullName => User?.FullName;

    public string LongName => User?.LongName;

    public string LoginName => Environment.UserName;

    public int UserId => User?.Identifier ?? 0;

    public bool IsInAdministratorGroup => false;

    public IEnumerable<string> MemberGroups => Enumerable.Empty<string>();

    public IEnumerable<int> EffectiveUserIds => User == null ? Enumerable.Empty<int>() : new[] { User.Identifier };

    private IUserSchema User => _user ?? (_user = DmsServiceProvider.GetService<IDmsDataModelAccessService>().AsDataModelAccess<IUserSchema>()
      .Read(user => user.LoginName == LoginName && user.SysIndexState < 65000).FirstOrDefault());
  }
}
