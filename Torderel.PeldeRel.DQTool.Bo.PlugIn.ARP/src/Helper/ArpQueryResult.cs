/*
 * Holds one row of a query result together with five integer error columns, and turns those
 * columns into two derived views. One view is a text made of resource keys joined with "+"; the
 * other is a combination of IssueBit flags. Both getters test each column for exactly 1, walk the
 * columns in the same fixed order (range, folder, register, folder link, register link), and store
 * their result in a private field on the first read that yields something non-empty. The error
 * columns must therefore be filled before either getter is read, because later changes to them are
 * not reflected once a result has been cached.
 */
using System;
using System.Text;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.Helper
{
    /// <summary>
    /// Contains one row of result of the ARP database query.
    /// </summary>
    public class ArpQueryResult
    {
        #region Inner Types

        /// <system>
        /// Issue constants.
        /// </system>
        [Flags]
        public enum IssueBit : uint
        {
            /// <summary>
            /// Flags [0x0]
            /// </summary>
            None = 0x0,

            /// <summary>
            /// Flags [0x1]
            /// </summary>
            RangeError = 0x1,

            /// <summary>
            /// Flags [0x2]
            /// </summary>
            FolderError = 0x2,

            /// <summary>
            /// Flags [0x4]
            /// </summary>
            RegisterError = 0x4,

            /// <summary>
            /// Flags [0x10]
            /// </summary>
            FolderLinkError = 0x10,

            /// <summary>
            /// Flags [0x20]
            /// </summary>
            RegisterLinkError = 0x20,

            /// <summary>
            /// Flags [0x7]
            /// </summary>
            ArpError = RangeError | FolderError | RegisterError,

            /// <summary>
            /// Flags [0x30]
            /// </summary>
            LinkError = FolderLinkError | RegisterLinkError
        }

        #endregion

        #region Attributes

        #region Member Variables

        /// <system>
        /// Issue string.
        /// </system>
        #region Issue

        /// <summary>
        /// field for Issue
        /// </summary>
        private string _issue;

        /// <summary>
        /// Get Issue
        /// </summary>
        public string Issue
        {
            // The key texts come from the plug-in's Resources class; this getter decides only
            // which keys appear and in what order.
            get
            {
                // A non-empty cached text is returned as is. When no column is 1, the built text
                // is empty, so this check fails again and the text is rebuilt on every read.
                if (!String.IsNullOrEmpty(_issue))
                {
                    return _issue;
                }

                // Each step pairs a column test with its resource key. A column counts only when
                // it equals exactly 1, so values such as 2 or -1 are treated like 0. The array
                // order fixes the order of keys in the output.
                var testSteps = new[]
                    {
                        new {IsIssue = (RangeError == 1), IssueKey = Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.Resources.IssueKeyRangeError}, 
                        new {IsIssue = (FolderError == 1), IssueKey = Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.Resources.IssueKeyFolderError}, 
                        new {IsIssue = (RegisterError == 1), IssueKey = Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.Resources.IssueKeyRegisterError}, 
                        new {IsIssue = (FolderLinkError == 1), IssueKey = Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.Resources.IssueKeyFolderLinkError}, 
                        new {IsIssue = (RegisterLinkError == 1), IssueKey = Torderel.PeldeRel.DQTool.Bo.PlugIn.ARP.Resources.IssueKeyRegisterLinkError}
                    };

                #region StringBuilder object allocation for issue string building

                // Starts empty; its length tells the loop whether a separator is needed.
                var sb = new StringBuilder();

                #endregion

                foreach (var testStep in testSteps)
                {
                    if (testStep.IsIssue)
                    {
                        #region Gluing errors with "+"

                        // The "+" goes only between keys, never before the first. With FolderError
                        // and RegisterLinkError set to 1, the result is the folder key, then "+",
                        // then the register link key.
                        if (sb.Length > 0)
                        {
                            sb.Append("+");
                        }

                        #endregion

                        sb.Append(testStep.IssueKey);
                    }
                }

                // Assigns the cache and returns the same text in one expression. With all five
                // columns at 1, it holds five keys joined by four "+" signs.
                return _issue = sb.ToString();
            }
        }

        #endregion

        /// <system>
        /// Issue bits.
        /// </system>
        #region IssueBits

        /// <summary>
        /// field for IssueBits
        /// </summary>
        private IssueBit _issueBits;

        /// <summary>
        /// Get issues
        /// </summary>
        public IssueBit IssueBits
        {
            // IssueBit gives each column its own bit: RangeError 0x1, FolderError 0x2,
            // RegisterError 0x4, FolderLinkError 0x10 and RegisterLinkError 0x20. ArpError (0x7)
            // groups the first three and LinkError (0x30) the last two, so masking with either
            // tests a whole group at once.
            get
            {
                // None means either that nothing has been computed yet or that no column is 1, and
                // the two cases cannot be told apart. A row without issues therefore recomputes
                // the bits on every read, while a row with at least one set column returns its
                // first result from then on.
                if (_issueBits != IssueBit.None)
                {
                    return _issueBits;
                }

                // set the issue as bit combination
                foreach (var testStep in new[]
                    {
                        new {IsIssue = (RangeError == 1), Bit = IssueBit.RangeError}, 
                        new {IsIssue = (FolderError == 1), Bit = IssueBit.FolderError}, 
                        new {IsIssue = (RegisterError == 1), Bit = IssueBit.RegisterError}, 
                        new {IsIssue = (FolderLinkError == 1), Bit = IssueBit.FolderLinkError}, 
                        new {IsIssue = (RegisterLinkError == 1), Bit = IssueBit.RegisterLinkError}
                    })
                {
                    // Uses the same exact-1 test and the same order as the Issue getter, so the
                    // two views agree on which columns count as long as both are first read with
                    // the same column values.
                    if (testStep.IsIssue)
                    {
                        // OR-ing accumulates straight into the field. With RangeError and
                        // FolderLinkError at 1, the field goes from 0x0 to 0x1 to 0x11, and both
                        // (0x11 & ArpError) and (0x11 & LinkError) are non-zero.
                        _issueBits |= testStep.Bit;
                    }
                }

                // The accumulated field is IssueBit.None when no column equals 1.
                return _issueBits;
            }
        }

        #endregion

        #endregion

        #endregion

        #region Properties

        /// <system>
        /// XK_DOKUMENT.XXSYSID
        /// </system>
        #region XXSysId

        /// <summary>
        /// Gets or sets XXSysId
        /// </summary>
        public int XXSysId { get; set; }

        #endregion

        /// <system>
        /// XK_DOKUMENT.XHDOC
        /// </system>
        #region XHDoc

        /// <summary>
        /// Gets or sets XHDoc
        /// </summary>
        public string XHDoc { get; set; }

        #endregion

        #region Ddsname

        /// <system>
        /// XK_DOKUMENT.DDCNAME
        /// </system>
        /// <summary>
        /// Gets or sets DdcName
        /// </summary>
        public string DdcName { get; set; }

        #endregion

        /// <system>
        /// XK_DOKUMENT.UNIDOCID
        /// </system>
        #region UniqueDocId

        /// <summary>
        /// Gets or sets UniqueDocId.
        /// </summary>
        public string UniqueDocId { get; set; }

        #endregion

        /// <system>
        /// XK_DOKUMENT.DOKUNR
        /// </system>
        #region DokuNr

        /// <summary>
        /// Gets or sets DokuNr.
        /// </summary>
        public int DokuNr { get; set; }

        #endregion

        /// <system>
        /// XK_DOKUMENT.BEREICHBEZ
        /// </system>
        #region BereichBez

        /// <summary>
        /// Gets and Sets BereichBez
        /// </summary>
        public string BereichBez { get; set; }

        #endregion

        /// <system>
        /// XK_DOKUMENT.BEREICHID
        /// </system>
        #region BereichId

        /// <summary>
        /// Gets or sets BereichId
        /// </summary>
        public int BereichId { get; set; }

        #endregion

        /// <summary>
        /// XK_DOKUMENT.ORDNERBEZ
        /// </summary>
        #region OrdnerBez

        /// <summary>
        /// Gets or sets OrdnerBez
        /// </summary>
        public string OrdnerBez { get; set; }

        #endregion

        /// <system>
        /// XK_DOKUMENT.ORDNERID
        /// </system>
        #region OrdnerId

        /// <summary>
        /// Gets or sets OrdnerId
        /// </summary>
        public int OrdnerId { get; set; }

        #endregion

        /// <system>
        /// XK_DOKUMENT.REGISTERBEZ
        /// </system>
        #region RegisterBez

        /// <summary>
        /// Gets or sets RegisterBez
        /// </summary>
        public string RegisterBez { get; set; }

        #endregion

        /// <system>
        /// XK_DOKUMENT.REGISTERID
        /// </system>
        #region RegisterId

        /// <summary>
        /// Gets or sets RegisterId
        /// </summary>
        public int RegisterId { get; set; }

        #endregion

        /// <system>
        /// XK_DOKUMENT.MANDANTBEZ
        /// </system>
        #region MandantBez

        /// <summary>
        /// Gets or sets MandantBez
        /// </summary>
        public string MandantBez { get; set; }

        #endregion

        /// <system>
        /// XK_DOKUMENT.MANDANTNR
        /// </system>
        #region MandantNr

        /// <summary>
        /// Gets or sets MandantNr
        /// </summary>
        public int MandantNr { get; set; }

        #endregion

        /// <system>
        /// XK_DOKUMENT.RANGEERROR
        /// </system>
        #region RangeError

        /// <summary>
        /// Gets or sets RangeError
        /// </summary>
        public int RangeError { get; set; }

        #endregion

        /// <system>
        /// XK_DOKUMENT.FOLDERERROR
        /// </system>
        #region FolderError

        /// <summary>
        /// Gets or sets FolderError
        /// </summary>
        public int FolderError { get; set; }

        #endregion

        /// <system>
        /// XK_DOKUMENT.REGISTERERROR
        /// </system>
        #region RegisterError

        /// <summary>
        /// Gets or sets RegisterError
        /// </summary>
        public int RegisterError { get; set; }

        #endregion

        /// <system>
        /// XK_DOKUMENT.FOLDERLINKERROR
        /// </system>
        #region FolderLinkError

        /// <summary>
        /// Gets or sets FolderLinkError
        /// </summary>
        public int FolderLinkError { get; set; }

        #endregion

        /// <system>
        /// XK_DOKUMENT.REGISTERLINKERROR
        /// </system>
        #region RegisterLinkError

        /// <summary>
        /// Gets or sets RegisterLinkError
        /// </summary>
        public int RegisterLinkError { get; set; }

        #endregion

        #endregion
    }
}
