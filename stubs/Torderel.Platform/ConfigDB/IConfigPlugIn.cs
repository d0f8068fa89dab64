// Stand-in for the vendor's config DB: a plug-in entry of a component (how the framework loads it, and its categories).
namespace Torderel.ConfigDB
{
    public interface IConfigPlugIn
    {
        string ConfigProfileTypeRef { get; set; }

        string Handler { get; set; }

        string SourceName { get; set; }

        void AddCategory(string name);
    }
}
