// The document tray plug-in's contract (project's own): the products part of the company mask (prefix "ProductsView"). Written from its one caller, 002's
// PanelToIndexDataMapper, which names these members as the index-data keys "<prefix>.<member>" of the company mask's panels.
namespace Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms
{
    using System;

    public interface IProductsView
    {
        string ProductNumber { get; set; }

        string ProductName { get; set; }
    }
}
