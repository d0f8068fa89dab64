// PeldeRel.Pea.PlugIn.Sdd.Interface: the Sdd master-data plug-in's contracts (the assembly is missing from the repo).
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using PeldeRel.Pea.PlugIn.Sdd.Business;

namespace PeldeRel.Pea.PlugIn.Sdd.Interface
{
    /// <summary>
    /// The state that EditMailView and MailSelectionView write back: chosen addresses, typed mail,
    /// note, store flag, object type and DialogResult.
    /// </summary>
    public interface ISddWorkItem
    {
        EnumSddObjectType Type { get; set; }
        IMailInfoCollection SelectedMailInfo { get; set; }
        DialogResult DialogResult { get; set; }
        string Mail { get; set; }
        string Description { get; set; }
        bool WriteToSdd { get; set; }
        IList<string> ShowMailSelectionDialog(ISddObject partner);
        /// <summary>
        /// MailSelectionView's Neu... button calls this parameterless form; unlike the partner
        /// overload, it returns nothing.
        /// </summary>
        void ShowMailEditDialog();
        String ShowMailEditDialog(ISddObject partner);
    }
}
