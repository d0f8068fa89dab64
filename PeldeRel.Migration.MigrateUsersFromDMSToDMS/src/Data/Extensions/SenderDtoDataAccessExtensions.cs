/*
 * Turns a DataTable of sender rows into a list of Sender objects, one per row, in row order. Each
 * field is read by column name through GetValueIfContains, which returns null when the table lacks
 * that column. The value is then converted with ConvertTo to the property's type, so a query that
 * omits a column still maps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PeldeRel.Base.Interface.Dto;
using PeldeRel.HelperLibrary.Interface.ExtensionTypes;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Data.Extensions
{
    public static class SenderDtoDataAccessExtensions
    {
        public static IList<Sender> MapISenders(this DataTable dataTable)
        {
            // The table itself is checked through Guard before any row is read.
            Guard.ArgumentNotNull(dataTable, nameof(dataTable));

            var list = new List<Sender>();

            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Default is true only when the standard column converts to exactly the text "1";
                // any other text, such as "0" or "true", gives false. The Url is converted to a
                // Uri and the Id to an int.
                var item = new Sender
                {
                    Id = GetValueIfContains(dataRow, SenderColumns.AbsenderId).ConvertTo<int>(),
                    Title = GetValueIfContains(dataRow, SenderColumns.Anrede).ConvertTo<string>(),
                    Description =
                        GetValueIfContains(dataRow, SenderColumns.Bezeichnung).ConvertTo<string>(),
                    Office1 = GetValueIfContains(dataRow, SenderColumns.Kanzlei1).ConvertTo<string>(),
                    Office2 =
                        GetValueIfContains(dataRow, SenderColumns.Kanzlei2).ConvertTo<string>(),
                    Street = GetValueIfContains(dataRow, SenderColumns.Strasse).ConvertTo<string>(),
                    Postcode = GetValueIfContains(dataRow, SenderColumns.Plz).ConvertTo<string>(),
                    City = GetValueIfContains(dataRow, SenderColumns.Ort).ConvertTo<string>(),
                    PhoneNumber = GetValueIfContains(dataRow, SenderColumns.Telefon).ConvertTo<string>(),
                    Fax = GetValueIfContains(dataRow, SenderColumns.Telefax).ConvertTo<string>(),
                    MobilPhoneNumber = GetValueIfContains(dataRow, SenderColumns.Mobil).ConvertTo<string>(),
                    Subscriber =
                        GetValueIfContains(dataRow, SenderColumns.Unterzeichner).ConvertTo<string>(),
                    Default = GetValueIfContains(dataRow, SenderColumns.Standard).ConvertTo<string>() == "1",
                    Email = GetValueIfContains(dataRow, SenderColumns.Email).ConvertTo<string>(),
                    Url = GetValueIfContains(dataRow, SenderColumns.Internetadresse).ConvertTo<Uri>(),
                };

                list.Add(item);
            }

            return list;
        }
        
        /// <summary>
        /// Tests the table's schema, not the cell, so a present column holding a database null
        /// returns DBNull.Value rather than null.
        /// </summary>
        private static object GetValueIfContains(this DataRow row, string columnName)
        {
            return row.Table.Columns.Contains(columnName) == false
                ? null
                : row[columnName];
        }
    }
}
