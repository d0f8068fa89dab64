/*
 * Entry point of the status export: it checks the command line, turns the first argument into an
 * XML output path, and passes that path to a StatusWorkItem that gathers the status and writes the
 * file. Start needs exactly two arguments, and the first must contain a directory that already
 * exists. Every rejected case prints a message and returns without writing anything.
 */
using System;
using System.IO;
using PeldeRel.Migration.Wizard.Status.Workflow;
using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.PresentationModel;

namespace Status
{
    public class Program : Application<UIWorkItem>
    {
        #region Constants

        /// <summary>
        /// Start accepts exactly this many arguments, and rejects both fewer and more below.
        /// </summary>
        private const int CountOfAllowedArguments = 2;

        #endregion
        #region Properties

        private string[] Arguments { get; set; }

        private string DataPath { get; set; }

        private string DataPathWithExtension { get; set; }

        private string DirectoryName { get; set; }

        private string FileName { get; set; }

        #endregion      

        [STAThread]
        private static void Main(string[] args)
        {
            var program = new Program
            {
                ConfigurationProfile = new AppConfigProfile(),
                Arguments = args
            };
            program.Run();
        }

        protected override void Start()
        {            
            int countOfArguments = Arguments.Length;         

            // With no arguments at all the program exits silently, before any message is printed.
            if (countOfArguments < 1)
            {                
                return;
            }

            // The work item is added before validation, so it exists even when a check below
            // rejects the arguments.
            var statusWorkItem = RootWorkItem.WorkItems.AddNew<StatusWorkItem>();

            // Any extension is replaced with .xml: "C:\out\status.txt" gives directory "C:\out",
            // name "status" and path "C:\out\status.xml", while a bare "status" has an empty
            // directory and is rejected below.
            DataPath = Arguments[0];
            DirectoryName = Path.GetDirectoryName(DataPath);
            FileName = Path.GetFileNameWithoutExtension(DataPath);

            if (!string.IsNullOrEmpty(DirectoryName))
            {
                DataPathWithExtension = Path.Combine(DirectoryName, $"{FileName}.xml");
            }

            if (countOfArguments < CountOfAllowedArguments || string.IsNullOrEmpty(DirectoryName))
            {                
                Console.WriteLine("Datapath\\Filename is required");
                return;
            }
            if (countOfArguments > CountOfAllowedArguments)
            {                
                Console.WriteLine("Only one argument is allowed");
                return;
            }
            if (!IsDirectoryExists(DirectoryName))
            {                
                Console.WriteLine("Directory does not exist");
                return;
            }

            // An existing file is only reported here, and is then replaced because the writer
            // opens it in create mode.
            if (File.Exists(DataPathWithExtension))
            {                
                Console.WriteLine($"Filename {FileName}.xml already exists in Directory. File will be overridden");
            }

            statusWorkItem.StartLiveInformation(DataPathWithExtension);            
            Console.WriteLine("XML File is successfully created");
        }

        private bool IsDirectoryExists(string name)
        {
            return Directory.Exists(name);
        }
    }
}
