/*
 * Holds the T-SQL text for the tray tables, grouped by table, with parameter names that the
 * controller binds by name. Inserts whose new id is needed end with SELECT SCOPE_IDENTITY(), so
 * the controller reads that id as a scalar. Sort orders are not passed in but computed in the
 * database by the functions called inside the insert statements.
 */
using System;

namespace PeldeRel.Pea.DocTrayData
{
    public static class DocTraySqlCommands
    {
        public static class Document
        {
            public static string CountByGuid = @"SELECT COUNT(*) FROM TORDEREL.u_dot_Document WHERE Guid = @guid";

            /// <summary>
            /// Returns no row for an unknown Guid, which the controller's scalar read turns into
            /// -1.
            /// </summary>
            public static string GetFileContentIdByGuid = @"SELECT  FileContentId
                      FROM    TORDEREL.u_dot_Document
                      WHERE   Guid = @Guid";
            
            /// <summary>
            /// SortOrder is not a parameter; the sort-order function computes it from the user and
            /// container at insert time, and ContainerId may be NULL.
            /// </summary>
            public static string InsertDocument = @"INSERT INTO TORDEREL.u_dot_Document 
                             (UserId, Guid, ContainerId, SortOrder, Application, Name, FileLength, FileCreationTime,
                              ChangeUserId, ChangeDateTime, AnalyzerData, FileContentId)
                      VALUES  
                             (@UserId, @Guid, @ContainerId, TORDEREL.f_NewDocumentSortOrder(@UserId,@ContainerId), 
                              @Application, @Name, @FileLength, @FileCreationTime, @ChangeUserId, @ChangeDateTime,
                              @AnalyzerData, @FileContentId)";
            
            public static string UpdateAnalyzerDataByGuid = @"UPDATE [TORDEREL].[u_dot_Document] SET [AnalyzerData] = @analyzerData WHERE (Guid = @guid)";
            
            public static string UpdateFullTextIdByGuid = @"UPDATE [TORDEREL].[u_dot_Document]
                      SET    FulltextId = @fulltextId
                      WHERE (Guid = @guid)";

        }

        public static class Container
        {
            /// <summary>
            /// SCOPE_IDENTITY returns the new container's id in the same batch, which
            /// StoreNewContainer reads as the scalar.
            /// </summary>
            public static string InsertContainer = @"INSERT INTO TORDEREL.u_dot_Container
                             (UserId, SortOrder, Name, ChangeUserId, ChangeDateTime)
                      VALUES (@UserId, TORDEREL.f_NewContainerSortOrder(@UserId), @Name, @ChangeUserId, @ChangeDateTime);
                      SELECT SCOPE_IDENTITY();";
        }

        public static class FileContent
        {
            /// <summary>
            /// Content starts as a non-NULL placeholder because the .WRITE method used by
            /// UpdateContent cannot update a NULL value.
            /// </summary>
            public static string InsertMetaData = @"INSERT INTO TORDEREL.u_dot_FileContent
                             (Content, ChangeUserId, ChangeDateTime)
                      VALUES (0, @changeUserId, @changeDateTime);
                      SELECT SCOPE_IDENTITY()";
            
            public static string UpdateContent = @"UPDATE [TORDEREL].[u_dot_FileContent] SET [Content].Write(@buffer, @offset, @length) WHERE Id = @Id";
            
            public static string GetFileContentById = @"SELECT   [Content]
                      FROM     TORDEREL.u_dot_FileContent
                      WHERE   Id = @FileContentId";
        }

        public static class Fulltext
        {
            /// <summary>
            /// SCOPE_IDENTITY returns the new full-text row's id in the same batch, so the document
            /// can then be pointed at it.
            /// </summary>
            public static string InsertFulltext = @"INSERT INTO [TORDEREL].[u_dot_Fulltext]
                             ([Fulltext], [ChangeUserId], [ChangeDateTime])
                      VALUES (@Fulltext, @ChangeUserId, @ChangeDateTime);
                      SELECT SCOPE_IDENTITY();";
        }
    }
}
