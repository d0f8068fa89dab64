/*
 * Short example of the DQ tool host: runs the DQ plug-ins of the suite library (all, or those whose attribute name or
 * class name the arguments give) against the DMS database and prints, per plug-in, the issue documents it found with
 * their incorrect fields and the corrections it proposes, its issue groups and its errors.
 * The database: PeldeRel.ini ([TORDEREL Database] Database=...) and the SQL Server named by Torderel.Framework.SqlServer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;

namespace Torderel.PeldeRel.DQTool.Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var host = new DQToolHost();
            var plugIns = DQToolHost.FindPlugIns(typeof(IDQToolPlugIn).Assembly)
                .Where(t => args.Length == 0 || args.Any(a => a == t.Name || a == t.GetCustomAttribute<DQToolPlugInAttribute>().Name))
                .Select(t => (IDQToolPlugIn)Activator.CreateInstance(t))
                .OrderBy(p => p.Priority)
                .ToList();
            int failed = 0;
            foreach (var plugIn in plugIns)
            {
                Console.WriteLine("== {0} (id {1}): {2}", plugIn.GetType().GetCustomAttribute<DQToolPlugInAttribute>().Name, plugIn.PlugInId, plugIn.PlugInName);
                DQToolPlugInStatus status;
                try
                {
                    status = host.Run(plugIn);
                }
                catch (Exception exception)
                {
                    failed++;
                    Console.WriteLine("   failed: {0}", Describe(exception));
                    continue;
                }

                foreach (var document in host.IssueDocumentHolder.GetIssueDocuments(plugIn.PlugInId))
                {
                    Print(document);
                }

                Console.WriteLine("   {0} issue(s) in {1} group(s)", host.IssueDocumentHolder.GetIssueDocuments(plugIn.PlugInId).Count,
                    host.IssueDocumentHolder.GetAllIssueGroups(plugIn.PlugInId).Count);
                foreach (var exception in status.PlugInExceptions)
                {
                    Console.WriteLine("   error: {0}", Describe(exception));
                }
            }

            return failed == 0 ? 0 : 1;
        }

        private static void Print(DQToolDocumentResult document)
        {
            var validation = document.Validation;
            Console.WriteLine("   {0} XXSYSID {1} DOKU_NR {2}: {3} {4} [{5}]", document.DDCName, document.XXSysId, document.DocumentNumber,
                validation.ValidationType, validation.ErrorText, string.Join(", ", document.IssueKeys));
            if (validation.IncorrectData.Count > 0)
            {
                Console.WriteLine("      found:    {0}", Join(validation.IncorrectData.Select(f => new KeyValuePair<string, string>(f.Key, f.Value?.Value))));
            }

            if (validation.ProposedData.Count > 0)
            {
                Console.WriteLine("      proposed: {0}", Join(validation.ProposedData));
            }
        }

        private static string Join(IEnumerable<KeyValuePair<string, string>> fields) => string.Join("; ", fields.Select(f => f.Key + "=" + f.Value));

        private static string Describe(Exception exception) =>
            exception.InnerException == null ? exception.Message : exception.Message + " <- " + Describe(exception.InnerException);
    }
}
