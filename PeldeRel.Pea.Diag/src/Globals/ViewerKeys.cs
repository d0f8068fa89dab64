/*
 * Holds the names of the document viewer component, its plug-in parts and the libraries it depends
 * on.
 */
using System;

namespace PeldeRel.Pea.Diag.Globals
{
    public static class ViewerKeys
    {
        // Viewer is part of the System ("R0000091" in Microparts)
        public const String Component = "R0000091";

        // this names must match the names given in IBusinessTransaction.Resources of the given RR
        // both sides distict from .cs and Microparts
        // this names are not available in any other way
        public const String PlugInViewerName = "Torderel.DocumentViewer.Plugin";
        /// <summary>
        /// Plug-in names and assembly names are kept as separate constants even where their values
        /// match, as here and for GdPicture.NET and log4net, so either can change without the
        /// other.
        /// </summary>
        public const String PlugInImagesName = "Torderel.DocumentViewer.Images";

        // it is strongly recommended to talk with the docu-developers about their agreed naming convention
        public const String AssemblyImagesName = "Torderel.DocumentViewer.Images";

        // this names must match the names given in Microparts-ServerExtension
        // only update assembly name if DLL-version already changed
        // this names are not available in any other way
        public const String PlugInGdPictureName = "GdPicture.NET";
        public const String AssemblyGdPictureName = "GdPicture.NET";

        /// <summary>
        /// The log4net pair falls under the same matching rule as the GdPicture.NET pair above.
        /// </summary>
        public const String PlugInlog4NetName = "log4net";
        public const String Assemblylog4NetName = "log4net";
    }
}
