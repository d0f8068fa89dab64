/*
 * Builds a minimal AnalyserData XML string that carries only a document state and an error type.
 */
using System.Text;
using System.Xml;
using PeldeRel.Recognition.ServiceContracts.Interfaces;

namespace PeldeRel.Recognition.Business
{
    public static class DocumentStateManager
    {
        public static string GenerateAnalyseResultState(DocumentState state, ErrorType errorType)
        {
            StringBuilder builder = new StringBuilder();
            // Writing into a StringBuilder makes the declaration name utf-16. The root gets
            // version 2, while SerializeAnalyserData writes 3, and it holds State and Error
            // elements with the enum names, such as Error None.
            using (XmlWriter writer = XmlWriter.Create(builder))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("AnalyserData");
                writer.WriteAttributeString("version", "2");
                writer.WriteElementString("State", state.ToString());
                writer.WriteElementString("Error", errorType.ToString());
                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Flush();
            }

            return builder.ToString();
        }
    }
}
