/*
 * Holds the string constants the converter service uses for paths, component identifiers, imported
 * MEF contract names, app-settings keys and Windows program-folder names.
 */
namespace Torderel.DocumentViewer.ConverterService
{
	internal class Constants
	{
		internal const string Torderel = "Torderel";

		/// <summary>
		/// These values use the percent-delimited form of Windows environment variables, so they
		/// name real paths only after expansion.
		/// </summary>
		internal const string TorderelProgrammPath = @"%datevpp%";
		internal const string TorderelDataPath = @"%datevdp%";

		internal class Programm
		{
			internal const string FolderName = "Programm";

			internal class Components
			{
				internal const string XmlTransformerHost = "K0005280";
			}
		}

		internal class ImportedContracts
		{
			/// <summary>
			/// These must match exactly the contract names of the exported parts, because MEF
			/// resolves imports by contract name.
			/// </summary>
			internal const string XslResolver = "Torderel.Extensions.XmlTransformer.XslResolverContract";
			internal const string XslExecuter = "Torderel.Extensions.XmlTransformer.XslExecuterContract";
			internal const string XmlAttachments = "Torderel.Extensions.XmlTransformer.XmlAttachmentsContract";
		}

		internal class AppSettings
		{
			internal class Keys
			{
				internal const string EnableXmlTransform = "EnableXmlTransformer";
				internal const string FixedXmlTransformerLoad = "FixedXmlTransformerLoad";
				internal const string XmlTransformerHostAssembly = "XmlTransformerHostAssembly";
			}
		}

		internal class Os
		{
			/// <summary>
			/// German and international folder names are both listed, each with its x86 variant.
			/// </summary>
			internal const string ProgrammFilesDe = "Programme";
			internal const string ProgrammFilesX64De = "Programme (x86)";
			internal const string ProgrammFilesInt = "Program Files";
			internal const string ProgrammFilesX64Int = "Program Files (x86)";
		}
	}
}
