namespace PeldeRel.Configuration.Interface.Services
{
    using System.Collections.Generic;
    using PeldeRel.Configuration.Interface.Business;

    /// <summary>The configuration tool's access to the DMS document database (the name is spelt so throughout).</summary>
    public interface IDmsDataManger
    {
        /// <summary>Whether the installation is the BO edition.</summary>
        bool IsBo();

        /// <summary>The fields a filing-rule format may name.</summary>
        IList<Field> GetFieldsList();
    }
}
