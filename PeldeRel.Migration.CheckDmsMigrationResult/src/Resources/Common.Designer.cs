namespace PeldeRel.Migration.CheckDmsMigrationResult.Resources
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Common
    {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Common()
        {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PeldeRel.Migration.CheckDmsMigrationResult.Resources.Common", typeof(Common).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        
        internal static string AccessDeniedMessageForShowExcludedDocuments
        {
            get
            {
                return ResourceManager.GetString("AccessDeniedMessageForShowExcludedDocuments", resourceCulture);
            }
        }
        
        internal static string ApplicationName
        {
            get
            {
                return ResourceManager.GetString("ApplicationName", resourceCulture);
            }
        }
        
        internal static string ButtonCloseApplicationText
        {
            get
            {
                return ResourceManager.GetString("ButtonCloseApplicationText", resourceCulture);
            }
        }
        
        internal static string ButtonCloseText
        {
            get
            {
                return ResourceManager.GetString("ButtonCloseText", resourceCulture);
            }
        }
        
        internal static string ButtonPrintText
        {
            get
            {
                return ResourceManager.GetString("ButtonPrintText", resourceCulture);
            }
        }
        
        internal static string DmsCountGreaterThanClassicCountText
        {
            get
            {
                return ResourceManager.GetString("DmsCountGreaterThanClassicCountText", resourceCulture);
            }
        }
        
        internal static string DocumentCountDmsClassicText
        {
            get
            {
                return ResourceManager.GetString("DocumentCountDmsClassicText", resourceCulture);
            }
        }
        
        internal static string DocumentCountDmsText
        {
            get
            {
                return ResourceManager.GetString("DocumentCountDmsText", resourceCulture);
            }
        }
        
        internal static string DocumentCountExcludedText
        {
            get
            {
                return ResourceManager.GetString("DocumentCountExcludedText", resourceCulture);
            }
        }
        
        internal static string DocumentsWithMissingRevisionsText
        {
            get
            {
                return ResourceManager.GetString("DocumentsWithMissingRevisionsText", resourceCulture);
            }
        }
        
        internal static string ErrorPeldeRelIsNotActivatedHeadlineText
        {
            get
            {
                return ResourceManager.GetString("ErrorPeldeRelIsNotActivatedHeadlineText", resourceCulture);
            }
        }
        
        internal static string ErrorPeldeRelIsNotActivatedInstructionText
        {
            get
            {
                return ResourceManager.GetString("ErrorPeldeRelIsNotActivatedInstructionText", resourceCulture);
            }
        }
        
        internal static string ErrorPeldeRelIsNotAvailableHeadlineText
        {
            get
            {
                return ResourceManager.GetString("ErrorPeldeRelIsNotAvailableHeadlineText", resourceCulture);
            }
        }
        
        internal static string ErrorPeldeRelIsNotAvailableInstructionText
        {
            get
            {
                return ResourceManager.GetString("ErrorPeldeRelIsNotAvailableInstructionText", resourceCulture);
            }
        }
        
        internal static string ErrorInstructionText
        {
            get
            {
                return ResourceManager.GetString("ErrorInstructionText", resourceCulture);
            }
        }
        
        internal static string ErrorMigrationInfosNotAvailableHeadlineText
        {
            get
            {
                return ResourceManager.GetString("ErrorMigrationInfosNotAvailableHeadlineText", resourceCulture);
            }
        }
        
        internal static string ErrorResultDocumentsWithoutRevisionsText
        {
            get
            {
                return ResourceManager.GetString("ErrorResultDocumentsWithoutRevisionsText", resourceCulture);
            }
        }
        
        internal static string ErrorResultHeadlineText
        {
            get
            {
                return ResourceManager.GetString("ErrorResultHeadlineText", resourceCulture);
            }
        }
        
        internal static string ErrorResultText
        {
            get
            {
                return ResourceManager.GetString("ErrorResultText", resourceCulture);
            }
        }
        
        internal static string ErrorResultWithoutDocumentListText
        {
            get
            {
                return ResourceManager.GetString("ErrorResultWithoutDocumentListText", resourceCulture);
            }
        }
        
        internal static string ExcludedDocumentListHeadlineText
        {
            get
            {
                return ResourceManager.GetString("ExcludedDocumentListHeadlineText", resourceCulture);
            }
        }
        
        internal static string ExcludedDocumentsText
        {
            get
            {
                return ResourceManager.GetString("ExcludedDocumentsText", resourceCulture);
            }
        }
        
        internal static string ExpertInfosAreDocumentActionsInDmsDbAvailableText
        {
            get
            {
                return ResourceManager.GetString("ExpertInfosAreDocumentActionsInDmsDbAvailableText", resourceCulture);
            }
        }
        
        internal static string ExpertInfosAreSchedulerSettingsAvailableText
        {
            get
            {
                return ResourceManager.GetString("ExpertInfosAreSchedulerSettingsAvailableText", resourceCulture);
            }
        }
        
        internal static string ExpertInfosButtonRetryText
        {
            get
            {
                return ResourceManager.GetString("ExpertInfosButtonRetryText", resourceCulture);
            }
        }
        
        internal static string ExpertInfosDmsClassicAvailableText
        {
            get
            {
                return ResourceManager.GetString("ExpertInfosDmsClassicAvailableText", resourceCulture);
            }
        }
        
        internal static string ExpertInfosDmsClassicPathText
        {
            get
            {
                return ResourceManager.GetString("ExpertInfosDmsClassicPathText", resourceCulture);
            }
        }
        
        internal static string ExpertInfosHeadlineText
        {
            get
            {
                return ResourceManager.GetString("ExpertInfosHeadlineText", resourceCulture);
            }
        }
        
        internal static string ExpertInfosIsMigrationDbAvailableText
        {
            get
            {
                return ResourceManager.GetString("ExpertInfosIsMigrationDbAvailableText", resourceCulture);
            }
        }
        
        internal static string ExpertInfosNoText
        {
            get
            {
                return ResourceManager.GetString("ExpertInfosNoText", resourceCulture);
            }
        }
        
        internal static string ExpertInfosYesText
        {
            get
            {
                return ResourceManager.GetString("ExpertInfosYesText", resourceCulture);
            }
        }
        
        internal static string MissingDocumentListButtonSaveAsText
        {
            get
            {
                return ResourceManager.GetString("MissingDocumentListButtonSaveAsText", resourceCulture);
            }
        }
        
        internal static string MissingDocumentListHeadlineText
        {
            get
            {
                return ResourceManager.GetString("MissingDocumentListHeadlineText", resourceCulture);
            }
        }
        
        internal static string ShowMissingDocumentsTitle
        {
            get
            {
                return ResourceManager.GetString("ShowMissingDocumentsTitle", resourceCulture);
            }
        }
        
        internal static string SuccessfulResultText
        {
            get
            {
                return ResourceManager.GetString("SuccessfulResultText", resourceCulture);
            }
        }
        
        internal static string SummaryActivationTimeNotAvailableText
        {
            get
            {
                return ResourceManager.GetString("SummaryActivationTimeNotAvailableText", resourceCulture);
            }
        }
        
        internal static string SummaryDmsActivationTimeText
        {
            get
            {
                return ResourceManager.GetString("SummaryDmsActivationTimeText", resourceCulture);
            }
        }
        
        internal static string SummaryMigrationHeadline
        {
            get
            {
                return ResourceManager.GetString("SummaryMigrationHeadline", resourceCulture);
            }
        }
        
        internal static string SummaryTopHeadline
        {
            get
            {
                return ResourceManager.GetString("SummaryTopHeadline", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap Uhr_32x32
        {
            get
            {
                object obj = ResourceManager.GetObject("Uhr_32x32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string WaitingViewText
        {
            get
            {
                return ResourceManager.GetString("WaitingViewText", resourceCulture);
            }
        }
    }
}
