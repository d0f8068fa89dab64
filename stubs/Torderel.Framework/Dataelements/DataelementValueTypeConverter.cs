// Stand-in for the vendor framework's converter of data element values; here the string conversions of .NET.
using System.ComponentModel;

namespace Torderel.Framework.Dataelements
{
    public class DataelementValueTypeConverter : StringConverter
    {
    }
}
