// Stand-in for the vendor framework's grid prompts: no data, or a request to narrow the input.
namespace Torderel.Framework.Windows.Controls
{
    public enum PromptTypes
    {
        NoData,
        InputData,
    }
}
