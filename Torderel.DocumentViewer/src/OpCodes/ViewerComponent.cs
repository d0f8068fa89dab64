using Torderel.DocumentViewer.OpCodes;

namespace Torderel.DocumentViewer.OpCodes
{
    /// <summary>
    /// Base class of the viewer's op code modules
    /// </summary>
    public abstract class ViewerComponent : ViewerApplication
    {
        /// <summary>
        /// The COMPONENT
        /// </summary>
        protected const Component COMPONENT = Component.Client;

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewerComponent" /> class.
        /// </summary>
        protected ViewerComponent() { }

        /// <summary>
        /// This enum defines the available viewer modules.
        /// </summary>
        protected enum Module
        {
            /// <summary>
            /// The none
            /// </summary>
            None = 0,
            /// <summary>
            /// The haftnotizen
            /// </summary>
            Haftnotizen = 1,
            /// <summary>
            /// The document viewer
            /// </summary>
            DocumentViewer,
            /// <summary>
            /// The document part
            /// </summary>
            DocumentPart,
            /// <summary>
            /// The page
            /// </summary>
            Page,
            /// <summary>
            /// The bitmap source extensions
            /// </summary>
            BitmapSourceExtensions,
            /// <summary>
            /// The bitmap extensions
            /// </summary>
            BitmapExtensions,
            /// <summary>
            /// The converting engine page
            /// </summary>
            ConvertingEnginePage,
            /// <summary>
            /// The conversion process analyzer
            /// </summary>
            ConversionProcessAnalyzer,
            /// <summary>
            /// The synchronized process adapter
            /// </summary>
            SynchronizedProcessAdapter,
            /// <summary>
            /// The test config
            /// </summary>
            TestConfig,
            /// <summary>
            /// The bitmap page
            /// </summary>
            BitmapPage,
            /// <summary>
            /// The downloadable document part
            /// </summary>
            DownloadableDocumentPart,
            /// <summary>
            /// The marker base
            /// </summary>
            MarkerBase,
            /// <summary>
            /// The XPS page
            /// </summary>
            XpsPage,
            /// <summary>
            /// The configuration file
            /// </summary>
            ConfigurationFile,
            /// <summary>
            /// The directory filepath generator
            /// </summary>
            DirectoryFilepathGenerator,
            /// <summary>
            /// The file manager base
            /// </summary>
            FileManagerBase,
            /// <summary>
            /// The interprocess synchronization
            /// </summary>
            InterprocessSynchronization,
            /// <summary>
            /// The option definitions extensions
            /// </summary>
            OptionDefinitionsExtensions,
            /// <summary>
            /// The prefix filepath generator
            /// </summary>
            PrefixFilepathGenerator,
            /// <summary>
            /// The prefix file remover
            /// </summary>
            PrefixFileRemover,
            /// <summary>
            /// The print process helper
            /// </summary>
            PrintProcessHelper,
            /// <summary>
            /// The settings manager
            /// </summary>
            SettingsManager,
            /// <summary>
            /// The dpi aware image
            /// </summary>
            DpiAwareImage,
            /// <summary>
            /// The eml helper
            /// </summary>
            EmlHelper,
            /// <summary>
            /// The magnifier behavior
            /// </summary>
            MagnifierBehavior,
            /// <summary>
            /// The mapi helper
            /// </summary>
            MapiHelper,
            /// <summary>
            /// The application module
            /// </summary>
            AppModule
        }
    }
}
