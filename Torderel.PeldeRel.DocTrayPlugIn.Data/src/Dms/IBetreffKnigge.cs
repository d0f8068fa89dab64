/*
 * One subject rule ("Betreff-Knigge") of the DMS: its id, the format rules that build the subject line, and the area,
 * folder and register it files into. Written from its callers: 117 reads the rules, 002 filters them by area, folder
 * and register, 133 shows the format rules when a subject is too long.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Dms
{
    public interface IBetreffKnigge
    {
        string ID { get; }

        string FormatRules { get; }

        string Area_ID { get; }

        string Folder_ID { get; }

        string Register_ID { get; }

        string Description { get; }

        /// <summary>Whether the rule's inbound-mail fields are used.</summary>
        bool InboundCommunication_Status { get; }

        /// <summary>Whether the rule's outbound-mail fields are used.</summary>
        bool OutboundCommunication_Status { get; }
    }
}
