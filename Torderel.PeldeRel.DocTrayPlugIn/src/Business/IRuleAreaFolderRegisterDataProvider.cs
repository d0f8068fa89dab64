using System.Collections.Generic;
using System.ComponentModel;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Dms;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>
    /// Data provider for area/folder/register
    /// </summary>
    public interface IRuleAreaFolderRegisterDataProvider : IRuleDataProvider, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the selected bereich.
        /// </summary>
        /// <value>The selected bereich.</value>
        string SelectedBereich { get; set; }

        /// <summary>
        /// Gets the bereich.
        /// </summary>
        /// <value>The bereich.</value>
        IList<IBereich> Bereich { get; }

        /// <summary>
        /// Gets or sets the selected ordner.
        /// </summary>
        /// <value>The selected ordner.</value>
        string SelectedOrdner { get; set; }

        /// <summary>
        /// Gets the ordner.
        /// </summary>
        /// <value>The ordner.</value>
        BindingList<IOrdner> Ordner { get; }

        /// <summary>
        /// Gets or sets the selected register.
        /// </summary>
        /// <value>The selected register.</value>
        string SelectedRegister { get; set; }

        /// <summary>
        /// Gets the register.
        /// </summary>
        /// <value>The register.</value>
        BindingList<IRegister> Register { get; }
    }
}
