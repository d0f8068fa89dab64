/*
 * The signed-in user as the DMS knows it: the Windows login name and the user's row of the user schema (XSUSR_SCHEMA,
 * read through the DMS data-model access), whose id and the ids of the user's groups (the groups the user's login row
 * XSUSR names in GROUPS, by their DISPLAYNAME in XSGRP) are the user's effective ids in the documents' access lists.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Torderel.Framework.Data;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.Shared.Base.Data.DataAccess;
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

    private IList<int> _groupIds;

    public string FullName => User?.FullName;

    public string LongName => User?.LongName;

    public string LoginName => Environment.UserName;

    public int UserId => User?.Identifier ?? 0;

    public bool IsInAdministratorGroup => false;

    public IEnumerable<string> MemberGroups => Enumerable.Empty<string>();

    public IEnumerable<int> EffectiveUserIds => User == null ? Enumerable.Empty<int>() : new[] { User.Identifier }.Concat(_groupIds ?? (_groupIds = GroupIds()));

    private IUserSchema User => _user ?? (_user = DmsServiceProvider.GetService<IDmsDataModelAccessService>().AsDataModelAccess<IUserSchema>()
      .Read(user => user.LoginName == LoginName && user.SysIndexState < 65000).FirstOrDefault());

    private IList<int> GroupIds()
    {
      using (var connection = new DmsDataModelConnectionManager(new WorkItem().Services.Get<IConnectionManager>(true)).GetConnectionHandler())
      {
        var command = new SqlCommand("SELECT GROUPS FROM XSUSR WHERE DISPLAYNAME = @name AND SYSINDEXSTATE <= 65000", connection.SqlConnection, connection.SqlTransaction);
        command.Parameters.AddWithValue("@name", LoginName);
        var groups = (command.ExecuteScalar() as string ?? string.Empty).Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries).Select(g => g.Trim()).ToList();
        if (groups.Count == 0)
        {
          return new List<int>();
        }

        command = new SqlCommand("SELECT ID FROM XSGRP WHERE DISPLAYNAME IN (" + string.Join(", ", groups.Select((g, i) => "@g" + i)) + ")", connection.SqlConnection, connection.SqlTransaction);
        command.Parameters.AddRange(groups.Select((g, i) => new SqlParameter("@g" + i, g)).ToArray());
        using (var reader = command.ExecuteReader())
        {
          var ids = new List<int>();
          while (reader.Read())
          {
            ids.Add(Convert.ToInt32(reader[0]));
          }

          return ids;
        }
      }
    }
  }
}
