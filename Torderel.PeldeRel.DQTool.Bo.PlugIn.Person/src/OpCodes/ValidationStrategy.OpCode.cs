/*
 * Declares the trace operation codes that tag recorder scopes and error records for the person
 * plug-in's database access, data provider and issue manager modules. Each class has a private
 * Create that fixes the domain and the leading numbers shared by its module and differs from the
 * others only in its fourth argument. An operation is therefore identified by that module value
 * plus its per-operation code.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Person.OpCodes
{
    /// <summary>
    /// Module value 2; codes 10 and 11 are not assigned here.
    /// </summary>
    public sealed class DataBaseAccessModule : PlugInPersonComponent
    {
        /// <summary>
        /// Tags defaults to 0, so every code declared here is created without tags.
        /// </summary>
        private static OPCode Create(int code, OPCodeTags tags = 0)
        { return new OPCode(OPDomain.DQ, 9, 62, 2, code, tags); }

        //Module
        private const Module MODULE = Module.DataBaseAccess;

        /// <summary>
        /// Static readonly fields are created once, when the class is first used, and are then
        /// shared by every recorder call that references them.
        /// </summary>
        public static readonly OPCode ReadSzenarionOneDocuments = Create(1);
        public static readonly OPCode ReadSzenarionTwoDocuments = Create(2);
        public static readonly OPCode ReadSzenarionThreeDocuments = Create(3);
        public static readonly OPCode ReadSzenarionFourDocuments = Create(4);
        public static readonly OPCode ReadSzenarionFiveDocuments = Create(5);
        public static readonly OPCode ReadSzenarionSixDocuments = Create(6);
        public static readonly OPCode ReadSzenarionEightDocuments = Create(7);
        public static readonly OPCode Read = Create(8);
        public static readonly OPCode MapFromDataRecord = Create(9);
        public static readonly OPCode ReadSzenarionJoinPersonNr = Create(12);
        public static readonly OPCode ReadSzenarionJoinPersonId = Create(13);
        public static readonly OPCode ReadSzenarionJoinPersonBez = Create(14);
        public static readonly OPCode ReadSzenarionPersonFehlerNr7 = Create(15);
    }

    /// <summary>
    /// Module value 5; codes 1 to 10 cover proposed data, DMS data and the pre-fill lookups, and 11
    /// is left unassigned.
    /// </summary>
    public sealed class PersonDataProviderModule : PlugInPersonComponent
    {
        private static OPCode Create(int code, OPCodeTags tags = 0)
        { return new OPCode(OPDomain.DQ, 9, 62, 5, code, tags); }

        //Module
        private const Module MODULE = Module.PersonDataProvider;

        public static readonly OPCode ProvideProposedData = Create(1);
        public static readonly OPCode ProvideDmsData = Create(2);
        public static readonly OPCode GetPersonNumberPreallocationData = Create(3);
        public static readonly OPCode GetOrderNumberPreallocationData = Create(4);
        public static readonly OPCode GetCaseFileNumberPreallocationData = Create(5);
        public static readonly OPCode GetPersonNamePreallocationData = Create(6);
        public static readonly OPCode GetOrderNamePreallocationData = Create(7);
        public static readonly OPCode GetCaseFileRubrumPreallocationData = Create(8);
        public static readonly OPCode GetCaseFileNamePreallocationData = Create(9);
        public static readonly OPCode GetPreallocationData = Create(10);
        public static readonly OPCode FillIArchivData = Create(12);
        public static readonly OPCode FillIBelegData = Create(13);
        public static readonly OPCode IsDmsProviderDataToLarge = Create(14);
        public static readonly OPCode OnBrowsingRequested = Create(15);
    }

    /// <summary>
    /// Module value 3; codes 1 to 8 tag the issue manager's operations, including the person-number
    /// and person-ID scenarios.
    /// </summary>
    public sealed class PersonIssueManagerModule : PlugInPersonComponent
    {
        private static OPCode Create(int code, OPCodeTags tags = 0)
        { return new OPCode(OPDomain.DQ, 9, 62, 3, code, tags); }

        //Module
        private const Module MODULE = Module.PersonIssueManager;

        public static readonly OPCode MapStandardFields = Create(1);
        public static readonly OPCode ExecuteSzenarioJoinPersonNr = Create(2);
        public static readonly OPCode AddIncorrectFields = Create(3);
        public static readonly OPCode SynchronizeGroupDocuments = Create(4);
        public static readonly OPCode SetProposedData = Create(5);
        public static readonly OPCode HandleSzenarioException = Create(6);
        public static readonly OPCode IsPreallocationValid = Create(7);
        public static readonly OPCode ExecuteSzenarioJoinPersonId = Create(8);
    }
}
