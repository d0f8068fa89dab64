/*
 * Namespaces of the configuration tool that the Office-integration work items import and take no
 * type from (the tool's business, command, proxy and navigation parts are not in this suite).
 */
namespace PeldeRel.Configuration.Business
{
}

namespace PeldeRel.Configuration.Commands
{
}

namespace PeldeRel.Configuration.Data.Proxy
{
}

namespace PeldeRel.Configuration.Interface.Navigation
{
}

namespace PeldeRel.Configuration.Workflow.Navigation
{
}
