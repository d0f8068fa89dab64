// Stand-in for the new DMS's index-mask automation extender contract: an extender of the index mask that suggests
// index values from a document's automation data (the new DMS's mask calls it; nothing in the repository does).
namespace PeldeRel.Business.Automation
{
    using Torderel.Framework.Extenders;

    public interface IDmsIndexMaskAutomationExtender : IExtender
    {
    }
}
