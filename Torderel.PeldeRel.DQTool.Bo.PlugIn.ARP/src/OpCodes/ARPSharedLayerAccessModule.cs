/*
 * Holds the largest set of tracing codes among the module classes: forty of them, numbered 1
 * through 40 in declaration order. Each public static readonly field is filled during type
 * initialization by calling the private Create helper. Create adds the arguments common to all
 * module classes and this module's own number. The fields depend on nothing but Create and literal
 * codes, so their order in the file does not affect the values. Only the code numbers matter, and
 * each number appears once in this class.
 */
namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.OpCodes
{
    using Torderel.Framework.Diagnostics.RealTimeTracing;

    /// <summary>
    /// OpCodes for exception handling and real-time tracing in passive ARP.
    /// The error identified by "DRTT_xx_xxxxxxxx" is created from the concatenation of the following terms: 
    /// </summary>
    /// <authorized>
    /// method domain: xx 
    /// method module: xxxxxxxx 
    /// calling class domain: hardcoded "0F" 
    /// calling class module: x 
    /// calling class number: hardcoded "3E" 
    /// xx must not be F0-FF; this range is provided by RTT for foreign DMS type registration 
    /// </authorized>
    public sealed class ARPSharedLayerAccessModule : PlugInARPComponent
    {
        /// <summary>
        /// Module (as defined in the retracing domain paper "Modul Definition and Design").
        /// </summary>
        private const PlugInARPComponent.Module MODULE = PlugInARPComponent.Module.ARPSharedLayerAccess;

        /// <summary>
        /// Generates an OpCode for ARPSharedLayerAccess with the given code and tags.
        /// </summary>
        /// <param name="code">The code that is appended to module of ARPSharedLayerAccess identifier.</param>
        /// <param name="tags">These tags contain further info (e.g. for restricted visibility, etc.).</param>
        /// <returns>An OpCode object.</returns>
        private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
        {
            // The fourth argument, 4, marks this module; the neighbouring classes pass 1, 2, 3, 6
            // and 7. This is why GetOrdnerDescriptions (code 21) and GetRegisterDescriptions (code
            // 22) can coexist with the same-named fields in the class passing 6, which use codes 2
            // and 3: the module argument differs, so the argument lists never coincide. New codes
            // belong above 40 and must be unique here, because a repeated code would give two
            // fields identical arguments.
            return new OPCode(OPDomain.RealTimeTracing, 9, 62, 4, code, tags);
        }

        /// <summary>
        /// not found, died `e11e8c862ad00902355b88b92460cebb`, qdb 4864
        /// </summary>
        public static readonly OPCode GetArpBereicheFromSharedLayer = Create(1, OPCodeTags.None);

        /// <summary>
        /// not found, died `5f49ade7cede258a38486d6755dc11fa`, qdb 4864
        /// </summary>
        public static readonly OPCode GetArpOrdnerFromSharedLayer = Create(2, OPCodeTags.None);

        /// <summary>
        /// not found, died `4cba6e59a9f7e2e8a869ec2c823e63be`, qdb 4864
        /// </summary>
        public static readonly OPCode GetArpRegisterFromSharedLayer = Create(3, OPCodeTags.None);

        /// <summary>
        /// not found, died `b57819c119117b779a7422291c2c0803`, qdb 4864
        /// </summary>
        public static readonly OPCode ExistBereichId = Create(4, OPCodeTags.None);

        /// <summary>
        /// not found, died `34c001383762246b95ff2bf151ac5251`, qdb 4864
        /// </summary>
        public static readonly OPCode GetBereichBezById = Create(5, OPCodeTags.None);

        /// <summary>
        /// not found, died `d534c09bddefaf26b4f35b26d27213bc`, qdb 4864
        /// </summary>
        public static readonly OPCode ExistOrdnerId = Create(6, OPCodeTags.None);

        /// <summary>
        /// not found, died `Ac144c6de9f1d31641e4d3de045d42a2`, qdb 4864
        /// </summary>
        public static readonly OPCode GetOrdnerBezById = Create(7, OPCodeTags.None);

        /// <summary>
        /// not found, died `C4d1fde19ff311f9493a9f869d3a8499`, qdb 4864
        /// </summary>
        public static readonly OPCode ExistRegisterId = Create(8, OPCodeTags.None);

        /// <summary>
        /// not found, died `709e83e11b15bb14849668079aa0d06a`, qdb 4864
        /// </summary>
        public static readonly OPCode GetRegisterBezById = Create(9, OPCodeTags.None);

        /// <summary>
        /// not found, died `725e4fb356c58f0a6094768649abde4c`, qdb 4864
        /// </summary>
        public static readonly OPCode ExistsOrdnerByRegisterId = Create(10, OPCodeTags.None);

        /// <summary>
        /// not found, died `a1d9c0152dc37f07d9d03d248860d731`, qdb 4864
        /// </summary>
        public static readonly OPCode ExistsBereichByOrdnerId = Create(11, OPCodeTags.None);

        /// <summary>
        /// not found, died `7e9ba0b14e30d9a951d6fe276c944b6a`, qdb 4864
        /// </summary>
        public static readonly OPCode ExistsOrdnerByRegisterBez = Create(12, OPCodeTags.None);

        /// <summary>
        /// not found, died `0b80dd7ca6af33d3184a1c90b9eb420f`, qdb 4864
        /// </summary>
        public static readonly OPCode ExistsBereichByOrdnerBez = Create(13, OPCodeTags.None);

        /// <summary>
        /// not found, died `aa21289029dafb3b59bb5b9fb9004a53`, qdb 4864
        /// </summary>
        public static readonly OPCode GetBereichIdByBez = Create(14, OPCodeTags.None);

        /// <summary>
        /// not found, died `eac35322ea528d983c9db5270ca6ff86`, qdb 4864
        /// </summary>
        public static readonly OPCode GetOrdnerIdByBez = Create(15, OPCodeTags.None);

        /// <summary>
        /// not found, died `7c0de2b95e2785d9da40d8842e568ee7`, qdb 4864
        /// </summary>
        public static readonly OPCode GetRegisterIdByBez = Create(16, OPCodeTags.None);

        /// <summary>
        /// not found, died `bb2917ca9404b0ea75c71b4433a3dbfd`, qdb 4864
        /// </summary>
        public static readonly OPCode GetOrdnerLinkByRegisterIdAndDescription = Create(17, OPCodeTags.None);

        /// <summary>
        /// not found, died `bca79f65611367a2ca95b493cf72d240`, qdb 4864
        /// </summary>
        public static readonly OPCode GetBereichLinkByOrdnerIdAndDescription = Create(18, OPCodeTags.None);

        /// <summary>
        /// not found, died `3240c54c11349336b721746adec58fb3`, qdb 4864
        /// </summary>
        public static readonly OPCode ExistsBereichBez = Create(19, OPCodeTags.None);

        /// <summary>
        /// not found, died `5f5c070409832e368525971ad8604f3b`, qdb 4864
        /// </summary>
        public static readonly OPCode GetBereichDescriptions = Create(20, OPCodeTags.None);

        /// <summary>
        /// not found, died `1d919b141a23b485cfb385103c87af82`, qdb 4864
        /// </summary>
        public static readonly OPCode GetOrdnerDescriptions = Create(21, OPCodeTags.None);

        /// <summary>
        /// not found, died `A22095b7845ef8fcca55fabd253bef5d`, qdb 4864
        /// </summary>
        public static readonly OPCode GetRegisterDescriptions = Create(22, OPCodeTags.None);

        /// <summary>
        /// not found, died `73e59af6d214182c067bff3923a23cbc`, qdb 4864
        /// </summary>
        public static readonly OPCode GetOrdnerDescriptionsRelatedByBereichId = Create(23, OPCodeTags.None);

        /// <summary>
        /// not found, died `675c8616e270b0ce6bc9be9693036772`, qdb 4864
        /// </summary>
        public static readonly OPCode GetRegisterDescriptionsRelatedByOrdnerId = Create(24, OPCodeTags.None);

        /// <summary>
        /// not found, died `80d15bb1e1d614efa5c100359bbbf37b`, qdb 4864
        /// </summary>
        public static readonly OPCode GetOrdnerIdByRegisterId = Create(25, OPCodeTags.None);

        /// <summary>
        /// not found, died `fe5f2a26cbfdd3df2143f1bc8ce0be09`, qdb 4864
        /// </summary>
        public static readonly OPCode GetRegisterDescriptionsRelatedByBereichId = Create(26, OPCodeTags.None);

        /// <summary>
        /// not found, died `245a9cc5112be847ea4d8debddebb949`, qdb 4864
        /// </summary>
        public static readonly OPCode GetOrdnerIdByBereichBezAndRegisterBez = Create(27, OPCodeTags.None);

        /// <summary>
        /// not found, died `c001f48423c015dfd43b9ba70cb78abc`, qdb 4864
        /// </summary>
        public static readonly OPCode GetOrdnerBezByBereichBezAndRegisterBez = Create(28, OPCodeTags.None);

        /// <summary>
        /// not found, died `27fe44a8ec1d4ae2f393aabe4c1cb8ee`, qdb 4864
        /// </summary>
        public static readonly OPCode ExistBereichByOrdnerBezAndRegisterBez = Create(29, OPCodeTags.None);

        /// <summary>
        /// not found, died `78cb8b8f406fd4081996de5cdf9b9453`, qdb 4864
        /// </summary>
        public static readonly OPCode GetBereichIdByOrdnerBezAndRegisterBez = Create(30, OPCodeTags.None);

        /// <summary>
        /// not found, died `95f37d0d81a8ea33811af108db8fe159`, qdb 4864
        /// </summary>
        public static readonly OPCode GetBereichIdByOrdnerId = Create(31, OPCodeTags.None);

        /// <summary>
        /// not found, died `6ec4fc4ecdfbc4e23e15a33344b26f46`, qdb 4864
        /// </summary>
        public static readonly OPCode IsOrdnerRegisterValid = Create(32, OPCodeTags.None);

        /// <summary>
        /// not found, died `a667ea642774857518a940af3767f3ae`, qdb 4864
        /// </summary>
        public static readonly OPCode IsBereichOrdnerValid = Create(33, OPCodeTags.None);

        /// <summary>
        /// not found, died `c421be4bdd7a42903348d58ed1fe1a11`, qdb 4864
        /// </summary>
        public static readonly OPCode GetBereichBezByOrdnerId = Create(34, OPCodeTags.None);

        /// <summary>
        /// not found, died `27fbad363c70463c9b9630a36210fef1`, qdb 4864
        /// </summary>
        public static readonly OPCode GetOrdnerBezByRegisterBez = Create(35, OPCodeTags.None);

        /// <summary>
        /// not found, died `d41ae475905cc38b8c57af9ddab8d2bd`, qdb 4864
        /// </summary>
        public static readonly OPCode IsOrdnerValid = Create(36, OPCodeTags.None);

        /// <summary>
        /// not found, died `edf9887c1a93ee3b670742ed0f0e0204`, qdb 4864
        /// </summary>
        public static readonly OPCode GetRegisterDescriptionsRelatedByBereich = Create(37, OPCodeTags.None);

        /// <summary>
        /// not found, died `f2f7edd3e615b2c1c3cffc83dff5aedc`, qdb 4864
        /// </summary>
        public static readonly OPCode GetOrdnerDescriptionsRelatedByBereich = Create(38, OPCodeTags.None);

        /// <summary>
        /// not found, died `e6aa65e33a24b9d8cccceb03ae177ac8`, qdb 4864
        /// </summary>
        public static readonly OPCode GetRegisterDescriptionsRelatedByBereichAndOrdner = Create(39, OPCodeTags.None);

        /// <summary>
        /// not found, died `4990964c688bb0d9b1113f9685c8c4c5`, qdb 4864
        /// </summary>
        public static readonly OPCode ExistRegisterByRegisterBezAndFolderId = Create(40, OPCodeTags.None);
    }
}
