// Stand-in for the new DMS: the outcome of configuring a domain.
namespace PeldeRel.Business.Indexing
{
    public enum EnumDomainConfigurationError
    {
        NoError,
    }
}
