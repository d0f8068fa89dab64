// Stand-in for the vendor framework's token callback: the value of a token (its name, the parameters after ':' and a
// context object).
namespace Torderel.Framework.Utility
{
    public delegate string TokenResolver(string token, string parameters, object resolveContext);
}
