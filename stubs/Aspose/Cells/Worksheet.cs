// Stand-in for Aspose.Cells.Worksheet.
namespace Aspose.Cells
{
    public class Worksheet
    {
    }
}
