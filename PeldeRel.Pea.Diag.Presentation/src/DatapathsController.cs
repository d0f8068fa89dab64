/*
 * An empty controller that adds no members to its Controller base.
 */
using System.Windows.Forms;

using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;

namespace PeldeRel.Pea.Diag.Presentation
{
	public sealed class DatapathsController : Controller
	{

	}
}
