// Stand-in for the vendor framework's validation extender component of a view (the views here register no validators
// on it; it only takes part in the designer's initialisation).
namespace Torderel.Framework.Windows.Controls.ExtenderProviders
{
    using System.ComponentModel;

    public class ValidationProvider : Component, ISupportInitialize
    {
        public ValidationProvider()
        {
        }

        public ValidationProvider(IContainer container)
        {
            container?.Add(this);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
