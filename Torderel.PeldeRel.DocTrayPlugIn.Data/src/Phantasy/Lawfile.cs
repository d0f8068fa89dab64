/*
 * Holds one case file as filled by PhantasyDataAccess.ReadXmlLawfile from an Akte element, plus
 * the list of current assignments that PhantasyDataAccess.ReadLawFile appends to afterwards. Most
 * members are plain properties. Two values are derived: FormattedRegisterNumber builds a display
 * string from RegisterNumber and LocationNumber, and IsDiscarded combines the internal AblageNr
 * and Reaktiviert fields read from the same XML.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Assignment;
using Torderel.PeldeRel.DocTrayPlugIn.Phantasy;
using Torderel.PeldeRel.DocTrayPlugIn.PlugInModel;
using Torderel.Framework.Diagnostics;

namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Phantasy
{
    /// <summary>
    /// Stellt den Zugriff auf Akten bereit.
    /// </summary>
    internal sealed class Lawfile : ILawFile
    {
        #region Public Properties

        /// <summary>
        /// Liefert und setzt die AktenID.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Liefert und setzt den Rubrum.
        /// </summary>
        public string Rubrum { get; set; }

        /// <summary>
        /// Liefert und setzt die Registernummer.
        /// </summary>
        public string RegisterNumber { get; set; }

        /// <summary>
        /// Gets the formatted register number.
        /// </summary>
        public string FormattedRegisterNumber
        {
            get
            {
                using (var method = Tracer.TraceMethod())
                {
                    // The string is built only while the cache field is empty, so after the first
                    // read later changes to RegisterNumber or LocationNumber no longer change the
                    // result.
                    if (string.IsNullOrEmpty(this.formattedRegisterNumber))
                    {
                        // RegisterNumber must be all digits for long.Parse. The digits above the
                        // last six give the year as an offset from 1900, e.g. "124000123" gives
                        // 124000123 / 1000000 = 124, so the year is 2024, and the client part is
                        // the last six characters "000123".
                        var registerNumber = long.Parse(this.RegisterNumber);
                        var mandant = this.RegisterNumber.Length > 6 ? this.RegisterNumber.Substring(this.RegisterNumber.Length - 6, 6) : this.RegisterNumber;
                        var year = (registerNumber / 1000000) + 1900;
                        // Prefixing "10000" pads the hundreds part of the location to at least
                        // three digits before the last three are taken, e.g. location 1205 gives
                        // 12, then "1000012", then "012".
                        var workplace = ("10000" + (this.LocationNumber / 100).ToString(CultureInfo.InvariantCulture));
                        // Worked through, register "124000123" with location 1205 yields
                        // "000123-2024/012:05", the last two digits of the location following the
                        // colon.
                        this.formattedRegisterNumber = mandant + "-"
                            + year + "/"
                            + workplace.Substring(workplace.Length - 3, 3)
                            + ":"
                            + this.LocationNumber.ToString("00", CultureInfo.InvariantCulture).Substring(this.LocationNumber.ToString("00", CultureInfo.InvariantCulture).Length - 2, 2);
                    }

                    method.SetReturnValue(this.formattedRegisterNumber);
                    return this.formattedRegisterNumber;
                }
            }
        }

        /// <summary>
        /// Liefert und setzt den Projektnummer.
        /// </summary>
        public string ProjectNumber { get; set; }

        /// <summary>
        /// Liefert und setzt die StandortNummer.
        /// </summary>
        public int LocationNumber { get; set; }

        /// <summary>
        /// Liefert und setzt die Bearbeiternummer.
        /// </summary>
        public int? ClerkNumber { get; set; }

        /// <summary>
        /// Liefert und setzt die BWMandant.
        /// </summary>
        public Guid BusinessTaxClientId { get; set; }

        /// <summary>
        /// Liefert die ggf. vorhandenen Aufträge.
        /// </summary>
        public IList<IComfortAssignment> LawFileAssignments => this.lawFileAssignments;

        internal int AblageNr { get; set; }

        internal int Reaktiviert { get; set; }

        public bool IsDiscarded
        {
            get
            {
                using (var method = Tracer.TraceMethod())
                {
                    // A file counts as discarded when it has a nonzero filing number and is not
                    // reactivated, e.g. AblageNr 5 with Reaktiviert 0 gives true, while
                    // Reaktiviert 1 or AblageNr 0 gives false; this is the opposite of the Active
                    // filter in PhantasyDataAccess.ReadAllLawfiles.
                    var isDiscarded = this.AblageNr != 0 && this.Reaktiviert == 0;
                    method.SetReturnValue(isDiscarded);
                    return isDiscarded;
                }
            }
        }

        #endregion Public Properties

        /// <summary>
        /// The list is created once and handed out by LawFileAssignments itself, so ReadLawFile's
        /// Add calls go straight into this instance.
        /// </summary>
        private readonly IList<IComfortAssignment> lawFileAssignments = new List<IComfortAssignment>();

        private string formattedRegisterNumber = string.Empty;
    }
}
