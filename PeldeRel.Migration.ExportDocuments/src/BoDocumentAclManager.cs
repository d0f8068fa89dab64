/*
 * Written here (the first commit lacks it): for documents of the professional bodies' archive (I_KAMMER, IsBo), the
 * access list read on the current document (property SYSACLLIST) holds for the whole document, so each revision and
 * sub-document without one of its own takes it over before the document's XML is written.
 */
namespace PeldeRel.Migration.ExportDocuments
{
    internal static class BoDocumentAclManager
    {
        private const string AclProperty = "SYSACLLIST";

        public static void SetDocumentAcl(DocObject rootDocObject)
        {
            if (!GlobalProperties.IsBo || !rootDocObject.Properties.TryGetValue(AclProperty, out string acl))
            {
                return;
            }

            foreach (DocObject revision in rootDocObject.RevisionCollection)
            {
                SetAcl(revision, acl);
            }

            foreach (DocObject subDocument in rootDocObject.SubDocumentsCollection)
            {
                SetAcl(subDocument, acl);
            }
        }

        private static void SetAcl(DocObject docObject, string acl)
        {
            if (!docObject.Properties.ContainsKey(AclProperty))
            {
                docObject.Properties[AclProperty] = acl;
            }
        }
    }
}
