/*
 * Reads every row of the u_dok_benutzer table into UserDto objects and writes five of their fields
 * back to matching rows. Each call takes its own database path, so a list read from one path can
 * be written to another. Both operations go through IControllerBase. GetUsers hands the row
 * mapping to UserDtoDataAccessExtensions.MapUserDtos, and UpdateExistingUsers runs one
 * parameterized UPDATE per user and adds up the results.
 */
using System.Collections.Generic;
using PeldeRel.Base.Interface.Dto;
using PeldeRel.Migration.MigrateUsersFromDMSToDMS.Data.Extensions;
using PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface.Data;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Data
{
    [Service(typeof(IUserController))]
    public class UserController : IUserController

    {
        private readonly WorkItem _workItem;
        private IControllerBase _controllerBase;
        private IControllerBase ControllerBase
        {
            // The service is resolved from the work item's services on first access and kept in
            // _controllerBase, so later calls reuse the same instance.
            get { return _controllerBase ?? (_controllerBase = _workItem.Services.Get<IControllerBase>(true)); }
        }

        private const string SelectUsersStatement =
            @"SELECT * FROM torderel.u_dok_benutzer";

        /// <summary>
        /// Writes only anrede, telefon, telefax, email and diktatkuerzel, and every other mapped
        /// UserDto field is left untouched. Rows are matched by kuerzel, so a user with no such row
        /// in the target changes nothing, and several rows sharing one kuerzel are all updated.
        /// </summary>
        private const string UpdateUsersStatement =
            @"UPDATE benutzer
                                                    set benutzer.anrede = @anrede,
                                                    benutzer.telefon = @telefon,
                                                    benutzer.telefax = @telefax,
                                                    benutzer.email = @email,
                                                    benutzer.diktatkuerzel = @diktatkuerzel
                                                        FROM torderel.u_dok_benutzer benutzer
                                                        WHERE benutzer.kuerzel = @kuerzel";
        

        [InjectionConstructor]
        public UserController([ServiceDependency] WorkItem workItem)
        {
            
            _workItem = workItem;
        }

        public IList<UserDto> GetUsers(string dbPath)
        {
            Guard.ArgumentNotNullOrEmptyString(dbPath, nameof(dbPath));

            return ControllerBase.ExecuteDataTable(dbPath, SelectUsersStatement, UserDtoDataAccessExtensions.MapUserDtos);
        }

        public int UpdateExistingUsers(string dbPath, IList<UserDto> users)
        {
            Guard.ArgumentNotNullOrEmptyString(dbPath, nameof(dbPath));
            Guard.ArgumentNotNull(users, nameof(users));

            var commandsExecuted = 0;

            foreach (var u in users)
            {
                // Each user needs a fresh dictionary because Dictionary.Add throws on a key that
                // is already present.
                var parameters = new Dictionary<string, object>();

                SetParametersOnPartialUpdateStatement(u, parameters);

                commandsExecuted += ControllerBase.ExecuteNonQuery(dbPath, UpdateUsersStatement, parameters);
            }

            // This is the sum of the ExecuteNonQuery results: for three users returning 1, 0 and 1
            // it is 2. An empty list gives 0 without touching the database.
            return commandsExecuted;
        }

        private static void SetParametersOnPartialUpdateStatement(UserDto userDto, IDictionary<string, object> sqlCommandParamaters)
        {
            Guard.ArgumentNotNull(userDto, nameof(userDto));
            Guard.ArgumentNotNull(sqlCommandParamaters, nameof(sqlCommandParamaters));

            sqlCommandParamaters.Add(UserColumns.NukoCode, userDto.NukoCode);
            sqlCommandParamaters.Add(UserColumns.Title, userDto.Title);
            sqlCommandParamaters.Add(UserColumns.Phone, userDto.Phone);
            sqlCommandParamaters.Add(UserColumns.Fax, userDto.Fax);
            sqlCommandParamaters.Add(UserColumns.Email, userDto.Email);
            sqlCommandParamaters.Add(UserColumns.DictationCode, userDto.DictationCode);
        }
    }
}
