/*
 * Plain holder of four settable string properties whose names match the course field keys used in
 * AddIncorrectFields.
 */
namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Seminar.Business
{
    internal class SeminarValidationItem
    {
        #region Properties

        internal string LEHRGANG_SCHLUESSEL { get; set; }

        internal string LEHRGANG_ID { get; set; }

        internal string LEHRGANG_KURZNAME { get; set; }

        internal string LEHRGANG_JAHR { get; set; }

        #endregion Properties
    }
}
