/*
 * The legacy adapter's modules under the recorder's op-code namespace, where part of the code names them
 * (Recorder.OpCodes.LegacyNotizModule): each is the module of the same name in Torderel.PeldeRel.Shared.Interfaces.OpCodes,
 * whose codes it reaches by inheritance.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes
{
    public sealed class LegacyNotizModule : Interfaces.OpCodes.LegacyNotizModule
    {
    }

    public sealed class LegacyToolsModule : Interfaces.OpCodes.LegacyToolsModule
    {
    }

    public sealed class LegacyArchivModule : Interfaces.OpCodes.LegacyArchivModule
    {
    }

    public sealed class LegacyMandantGruppeModule : Interfaces.OpCodes.LegacyMandantGruppeModule
    {
    }

    public sealed class LegacyInfrastructureModule : Interfaces.OpCodes.LegacyInfrastructureModule
    {
    }

    public sealed class AssociationMaskControlModule : Interfaces.OpCodes.AssociationMaskControlModule
    {
    }

    public sealed class LegacyGlobalVarsModule : Interfaces.OpCodes.LegacyGlobalVarsModule
    {
    }

    public sealed class LegacySql2Module : Interfaces.OpCodes.LegacySql2Module
    {
    }

    public sealed class LegacyArchivModule2 : Interfaces.OpCodes.LegacyArchivModule2
    {
    }

    public sealed class LegacyGlobalVars2Module : Interfaces.OpCodes.LegacyGlobalVars2Module
    {
    }

    public sealed class LegacySqlModule : Interfaces.OpCodes.LegacySqlModule
    {
    }
}
