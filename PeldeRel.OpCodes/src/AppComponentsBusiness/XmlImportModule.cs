/*
 * Op codes of the migration's XmlImport module.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace PeldeRel.OpCodes.AppComponentsBusiness
{
    public sealed class XmlImportModule : MigrationComponent
    {
        /// <summary>
        /// The seven codes run from 1 to 7 without gaps, so a new one appended here would take 8.
        /// </summary>
        private const Module MODULE = Module.XmlImport;

        public static readonly OPCode ImportXmlDocument = Create(1);

        public static readonly OPCode ImportXmlPersons = Create(2);

        public static readonly OPCode ImportXmlSeminars = Create(3);

        public static readonly OPCode ImportXmlTopicTypes = Create(4);

        public static readonly OPCode ImportXmlTopics = Create(5);

        public static readonly OPCode ImportXmlTopicBoards = Create(6);

        public static readonly OPCode ImportXmlPlacesOfFinding = Create(7);

        /// <summary>
        /// Every code is built the same way with tags 0. Only the number passed in tells them apart
        /// within this module.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        {
            return new OPCode(DOMAIN, (int)APPLICATION, COMPONENT, (int)MODULE, code, tags);
        }
    }
}
