// Stand-in for the Sdd business core's type description provider of generated data classes; here the default reflection-based description.
using System.ComponentModel;

namespace Torderel.Sdd.BusinessCore.Interfaces.TypeDescription
{
    public class SddHyperTypeDescriptionProvider : TypeDescriptionProvider
    {
        public SddHyperTypeDescriptionProvider()
            : base(TypeDescriptor.GetProvider(typeof(object)))
        {
        }
    }
}
