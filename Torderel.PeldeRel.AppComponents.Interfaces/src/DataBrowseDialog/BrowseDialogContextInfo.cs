/*
 * Carries the input and output of a browse dialog: search context, multi-select flag, count
 * threshold and filter on the way in, and the chosen result with its type on the way out.
 */
using System;

namespace Torderel.PeldeRel.AppComponents.Interfaces.DataBrowseDialog
{
    public class BrowseDialogContextInfo
    {
        public BrowseDialogContextInfo()
        {
            SearchContext = AllowedContexts.Client;

            AllowMultiSelect = false;

            FilterDto = null;
            FilterDtoType = null;

            CountThreshold = 100;
        }

        public AllowedContexts SearchContext { get; set; }

        public bool AllowMultiSelect { get; set; }

        public int CountThreshold { get; set; }

        public object FilterDto { get; set; }

        public Type FilterDtoType { get; set; }

        public object ResultDto { get; set; }

        public Type ResultDtoType { get; set; }
    }
}
