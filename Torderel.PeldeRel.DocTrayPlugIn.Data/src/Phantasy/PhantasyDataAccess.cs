/*
 * Reads case files, clerks and browse lists through the injected request helper and handler,
 * parsing each XML response with a forward-only XmlReader. ReadLawFile asks for one Akte by GUID.
 * It parses the file with ReadXmlLawfile and its assignment entries with ReadLawFileAssignmentXml,
 * keeps only current entries that belong to that file, converts them through AssignmentDataAccess,
 * and caches the result per GUID. ReadAllLawfiles and ReadSingleLawfile read attribute-only list
 * entries into BrowseLawfile objects. GetEmployeeNumberForClerk resolves a clerk number through
 * ReadClerk and then through EmployeeDataAccess. The employee, assignment and window services are
 * fetched lazily from the root work item.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Assignment;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Common;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Employee;
using Torderel.PeldeRel.DocTrayPlugIn.Interface;
using Torderel.PeldeRel.DocTrayPlugIn.Phantasy;
using Torderel.PeldeRel.DocTrayPlugIn.PlugInModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Sdd.Data.ClientInterfaces;
using Torderel.Sdd.UI.ClientInterfaces;

namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Phantasy
{
    [Service(typeof(IPhantasyDataAccess))]
    public class PhantasyDataAccess : IPhantasyDataAccess
    {
        #region Fields

        /// <summary>
        /// Contract and environment names passed with every request; the case file reads use the
        /// first, the clerk lookup uses the master-data one.
        /// </summary>
        private const string DATA_CONTRACT_PHANTASY = "Torderel.Phantasy.Contract.1.0";
        private const string DATA_CONTRACT_PHANTASY_MASTERDATA = "Torderel.Anwalt.Kanzleidaten.Contract.1.0";
        private const string DATA_ENVIRONMENT_DEFAULT = "Torderel.DataEnvironment.Default";

        /// <summary>
        /// These names serve both as the object names requested and as the element names matched
        /// while reading the responses.
        /// </summary>
        private const string ELEMENT_AKTE = "Akte";
        private const string ELEMENT_AKTE_LIST = "Aktenliste";
        private const string ELEMENT_BENUTZER = "Benutzer";

        /// <summary>
        /// Filled by string.Format in ReadClerk with the clerk number as {0}; the template holds no
        /// other braces, so the formatting does not throw, e.g. "42" becomes value="42".
        /// </summary>
        private const string SACHBEARBEITER_NUMMER_FORMAT = @"
                <FilterExpression>  
                  <ComparisonExpression operator=""Equals"">
                        <LeftOperand>
                          <Field name=""TORDEREL.BENUTZER.ID""/>
                        </LeftOperand>
                        <RightOperand>
                          <Literal type=""String"" value=""{0}""/>
                        </RightOperand>
                      </ComparisonExpression>
                </FilterExpression>";

        /// <summary>
        /// The root work item, set in the constructor, against which all lazy service lookups run.
        /// </summary>
        private readonly WorkItem _workItem;

        /// <summary>
        /// Filled only by ReadLawFile with successfully read files and never emptied here, so
        /// repeated reads of one GUID return the same instance, assignments included, for the life
        /// of this object.
        /// </summary>
        private readonly ObjectCache<Guid, Lawfile> _guidLawfileCache = new ObjectCache<Guid, Lawfile>();
        private IWindowPresentationService _windowPresentationService;

        private readonly IRequestHandler _requestHandler;

        private readonly IRequestHelper _requestHelper;
        private IEmployeeDataAccess _employeeDataAccess;
        private IAssignmentDataAccess _assignmentDataAccess;

        #endregion Fields

        #region Public Properties

        public IEmployeeDataAccess EmployeeDataAccess
        {
            get
            {
                using (var method = Tracer.TraceMethod())
                {
                    // A null result from the service lookup is not stored, so the lookup is tried
                    // again on the next access.
                    if (this._employeeDataAccess == null)
                    {
                        this._employeeDataAccess = this._workItem.Services.Get<IEmployeeDataAccess>();
                    }

                    method.SetReturnValue(this._employeeDataAccess);
                    return this._employeeDataAccess;
                }
            }
        }

        public IAssignmentDataAccess AssignmentDataAccess
        {
            get
            {
                using (var method = Tracer.TraceMethod())
                {
                    if (this._assignmentDataAccess == null)
                    {
                        this._assignmentDataAccess = this._workItem.Services.Get<IAssignmentDataAccess>();
                    }

                    method.SetReturnValue(this._assignmentDataAccess);
                    return this._assignmentDataAccess;
                }
            }
        }

        public IWindowPresentationService WindowPresentationService
        {
            get
            {
                using (var method = Tracer.TraceMethod())
                {
                    if (this._windowPresentationService == null)
                    {
                        this._windowPresentationService = this._workItem.Services.Get<IWindowPresentationService>();
                    }

                    method.SetReturnValue(this._windowPresentationService);
                    return this._windowPresentationService;
                }
            }
        }

        #endregion Public Properties

        #region Construction and Initializing

        /// <summary>
        /// Initializes a new instance of the <see cref="PhantasyDataAccess"/> class.
        /// </summary>
        /// <param name="workItem">The work item.</param>
        /// <param name="requestHandler">The request handler.</param>
        /// <param name="requestHelper">The request helper.</param>
        [InjectionConstructor]
        public PhantasyDataAccess([ServiceDependency] WorkItem workItem, [ServiceDependency] IRequestHandler requestHandler, [ServiceDependency] IRequestHelper requestHelper)
        {
            using (Tracer.TraceMethod())
            {
                // The root of the injected work item is kept, not the item itself, so services are
                // resolved from the root.
                this._workItem = workItem.RootWorkItem;
                this._requestHandler = requestHandler;
                this._requestHelper = requestHelper;
            }
        }

        #endregion Construction and Initializing

        #region Public Methods and Operators

        /// <summary>
        /// Returns null for an empty GUID, the cached instance when one exists, and otherwise the
        /// file parsed from a single request; it returns null when the response holds no Akte
        /// element.
        /// </summary>
        public ILawFile ReadLawFile(Guid lawFileIdentifier)
        {
            using (var method = Tracer.TraceMethod(lawFileIdentifier))
            using (var singleLawfileReadWatch = new TraceScope(CommonComponent.DataModule.ReadPhantasy, "ReadLawFile"))
            {
                // An empty GUID never reaches the data layer, and the trace scope is closed before
                // every early return.
                if (lawFileIdentifier == Guid.Empty)
                {
                    singleLawfileReadWatch.Done();
                    method.SetReturnValue(null);
                    return null;
                }

                // A cache hit skips the request entirely, so the assignment list is not read
                // again.
                var lawfile = this._guidLawfileCache.TryGetElement(lawFileIdentifier);
                if (lawfile != null)
                {
                    singleLawfileReadWatch.Done();
                    method.SetReturnValue(lawfile);
                    return lawfile;
                }

                // The GUID goes into the filter in its default hyphenated form, wrapped in an
                // idfilter element.
                var filterMetadata = "<idfilter>" + lawFileIdentifier + "</idfilter>";

                var request = this._requestHelper.CreateDataObjectAccessReadRequest(ELEMENT_AKTE, DATA_CONTRACT_PHANTASY, DATA_ENVIRONMENT_DEFAULT, filterMetadata);
                using (var response = this._requestHandler.Execute(request))
                {
                    if (response.HasData)
                    {
                        using (var reader = response.CreateReader())
                        {
                            reader.Read();

                            // Dispatches on the name of whatever node the reader is on, at any
                            // depth, so the enclosing root element and other unknown nodes are
                            // stepped over one Read at a time.
                            while (reader.NodeType != XmlNodeType.None && reader.ReadState == ReadState.Interactive)
                            {
                                switch (reader.Name)
                                {
                                    case ELEMENT_AKTE:
                                        // ReadXmlLawfile consumes the whole Akte element; if a
                                        // response held several, the last one parsed would be the
                                        // one returned.
                                        lawfile = ReadXmlLawfile(reader);
                                        break;
                                    // For the assignment container, steps inside and reads child
                                    // elements until its end tag.
                                    case "AktenAuftraege":
                                        reader.ReadStartElement();
                                        reader.MoveToContent();

                                        while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
                                        {
                                            // Only non-empty child elements are parsed as
                                            // assignments.
                                            if (reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement)
                                            {
                                                var assignmentXml = ReadLawFileAssignmentXml(reader);
                                                // An assignment is kept only when an Akte has
                                                // already been read earlier in the response, its
                                                // register and location numbers match that file, and
                                                // it is flagged current, e.g. file "124000123" at
                                                // 1205 keeps an entry with Akte_Nr "124000123",
                                                // Akte_SO 1205 and Aktuell true, and drops the same
                                                // entry with Aktuell false.
                                                if (lawfile != null && assignmentXml != null && assignmentXml.LawfileNumber == lawfile.RegisterNumber && assignmentXml.LawfileLocation == lawfile.LocationNumber && assignmentXml.IsCurrent == true)
                                                {
                                                    var assignment = this.AssignmentDataAccess.GetComfortAssignmentForLawFile(assignmentXml);
                                                    // The object returned by the assignment service must
                                                    // implement IComfortAssignment, or the cast throws
                                                    // InvalidCastException.
                                                    lawfile.LawFileAssignments.Add((IComfortAssignment)assignment);
                                                }
                                            }
                                            else
                                            {
                                                reader.Skip();
                                            }

                                            reader.MoveToContent();
                                        }

                                        // Consumes the container's end tag so the outer loop
                                        // resumes at the next sibling.
                                        reader.ReadEndElement();
                                        break;

                                    default:
                                        reader.Read();
                                        break;
                                }
                            }
                        }
                    }
                }

                // Only found files are cached, so a GUID without data is requested again on every
                // call.
                if (lawfile != null)
                {
                    this._guidLawfileCache.AddElement(lawFileIdentifier, lawfile);
                }

                singleLawfileReadWatch.Done();
                method.SetReturnValue(lawfile);
                return lawfile;
            }
        }

        /// <summary>
        /// Builds the browse list from a collection request, optionally headed by a blank entry.
        /// </summary>
        public IList<IBrowseLawfile> ReadAllLawfiles(bool withEmptyEntry, LawfileState state)
        {
            using (var method = Tracer.TraceMethod(withEmptyEntry, state))
            using (var browseReadWatch = new TraceScope(CommonComponent.DataModule.ReadPhantasy, "ReadAllLawfiles"))
            {
                var list = new List<IBrowseLawfile>();

                if (withEmptyEntry)
                {
                    // The blank entry leaves Sachbearbeiter null, and its DisplayName trims the
                    // single space down to an empty string.
                    list.Add(new BrowseLawfile { ID = string.Empty, RegisterNummer = string.Empty, Kurzrubrum = string.Empty });
                }

                // For Active, keeps files that have no filing number or are reactivated, the
                // complement of Lawfile.IsDiscarded; any other state sends no filter and lists
                // every file.
                var additionalFilter = state == LawfileState.Active ? "ISNULL(AblageNr, 0) = 0 OR Reaktiviert = 1" : string.Empty;
                var request = this._requestHelper.CreateDataObjectCollectionAccessReadRequest(ELEMENT_AKTE_LIST, DATA_CONTRACT_PHANTASY, DATA_ENVIRONMENT_DEFAULT, additionalFilter);

                using (var response = this._requestHandler.Execute(request))
                {
                    if (response.HasData)
                    {
                        using (var reader = response.CreateReader())
                        {
                            reader.Read();

                            // The loop ends at the first end tag it lands on, which is the root's
                            // end tag when the list holds only Akte entries at depth 1.
                            while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
                            {
                                // Only Akte elements directly under the root are read; all other
                                // nodes are stepped over.
                                if ((reader.Depth == 1) && (reader.Name == ELEMENT_AKTE))
                                {
                                    var lawFile = ReadXmlBrowseLawfile(reader);
                                    if (lawFile != null)
                                    {
                                        list.Add(lawFile);
                                    }

                                    // move to next element -> next opening Akte element
                                    reader.Skip();
                                }
                                else
                                {
                                    reader.Read();
                                }
                            }
                        }
                    }
                }

                browseReadWatch.Done();
                method.SetReturnValue(list);
                return list;
            }
        }

        /// <summary>
        /// Returns the first Akte in the response for the given GUID string, or null when none is
        /// found.
        /// </summary>
        public IBrowseLawfile ReadSingleLawfile(string identifier)
        {
            using (var method = Tracer.TraceMethod(identifier))
            using (var browseReadWatch = new TraceScope(CommonComponent.DataModule.ReadPhantasy, "ReadSingleLawfile"))
            {
                IBrowseLawfile lawfile = null;

                // The identifier must not be null. It is upper-cased and its single quotes are
                // doubled to fit inside the quoted literal, e.g. "3f2a" becomes Akte_GUID =
                // '3F2A'.
                var additionalFilter = string.Format("Akte_GUID = '{0}'", identifier.ToUpper().Replace("'", "''"));
                var request = this._requestHelper.CreateDataObjectCollectionAccessReadRequest(ELEMENT_AKTE_LIST, DATA_CONTRACT_PHANTASY, DATA_ENVIRONMENT_DEFAULT, additionalFilter);

                using (var response = this._requestHandler.Execute(request))
                {
                    if (response.HasData)
                    {
                        using (var reader = response.CreateReader())
                        {
                            reader.Read();

                            while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None && reader.ReadState == ReadState.Interactive)
                            {
                                if ((reader.Depth == 1) && (reader.Name == ELEMENT_AKTE))
                                {
                                    lawfile = ReadXmlBrowseLawfile(reader);
                                    // Closing the reader sets ReadState to Closed, which ends the
                                    // loop, so at most one entry is read.
                                    reader.Close();
                                }
                                else
                                {
                                    reader.Read();
                                }
                            }
                        }
                    }
                }

                browseReadWatch.Done();
                method.SetReturnValue(lawfile);
                return lawfile;
            }
        }

        /// <summary>
        /// Opens the single-select browsing dialog for case files and returns the chosen GUID, or
        /// Guid.Empty when nothing was chosen.
        /// </summary>
        public Guid Browse(UIWorkItem uiWorkItem)
        {
            using (var method = Tracer.TraceMethod(uiWorkItem))
            {
                var loBrowser = new BrowsingInfo
                                    {
                                        BrowsingType = "BrowsingType://Torderel.Anwalt.Services.Browsing/Akten",
                                        Multiselect = false
                                    };

                // A selection is taken only when the dialog returns exactly true and the Ids array
                // exists; any other outcome returns Guid.Empty.
                if (WindowPresentationService.ShowBrowsing(loBrowser) == true && loBrowser.Ids != null)
                {
                    // An empty Ids array gives Guid.Empty; the first id is converted through its
                    // string form, which must be a valid GUID or the constructor throws
                    // FormatException.
                    var aktenGuid = loBrowser.Ids.Length != 0 ? new Guid(loBrowser.Ids[0].ToString()) : Guid.Empty;
                    method.SetReturnValue(aktenGuid);
                    return aktenGuid;
                }

                method.SetReturnValue(Guid.Empty);
                return Guid.Empty;
            }
        }

        /// <summary>
        /// The result always has the dummy entry at index 0, followed by the file's current
        /// assignments if ReadLawFile finds the file.
        /// </summary>
        public IList<IComfortAssignment> GetComfortAssignmentsForLawfile(Guid lawFileIdentifier)
        {
            using (var method = Tracer.TraceMethod(lawFileIdentifier))
            {
                // return list with dummy value to start with
                var assignments = new List<IComfortAssignment> { new ComfortAssignment { Dummy = 0, Number = null, Name = string.Empty } };

                // ReadLawFile already covers the empty GUID and caching, so an unknown or empty
                // GUID yields just the dummy entry.
                var lawFilePhantasy = this.ReadLawFile(lawFileIdentifier);
                if (lawFilePhantasy != null)
                {
                    assignments.AddRange(lawFilePhantasy.LawFileAssignments);
                }

                method.SetReturnValue(assignments);
                return assignments;
            }
        }

        /// <summary>
        /// Returns the matched employee's number as text, or an empty string when there is no clerk
        /// or no employee.
        /// </summary>
        public string GetEmployeeNumberForClerk(int? clerkNumber)
        {
            using (var method = Tracer.TraceMethod(clerkNumber))
            {
                // The lifted comparison is false for null, so null, zero and negative numbers all
                // return an empty string without a query.
                if (clerkNumber > 0)
                {
                    // The clerk's user GUID is looked up by the number's invariant string, e.g. 42
                    // becomes "42".
                    var clerkGuid = this.ReadClerk(clerkNumber.Value.ToString(CultureInfo.InvariantCulture));

                    // When a user GUID is found, the employee is searched by that GUID; otherwise
                    // the search uses the clerk number itself as an unsigned value, e.g. 42u.
                    var employee = clerkGuid != Guid.Empty ? this.EmployeeDataAccess.FindEmployee(clerkGuid) : this.EmployeeDataAccess.FindEmployee((uint)clerkNumber);
                    if (employee != null)
                    {
                        // An employee whose number is null yields "0" instead of an empty string.
                        var employeeNumber = employee.Number.GetValueOrDefault().ToString(CultureInfo.InvariantCulture);
                        method.SetReturnValue(employeeNumber);
                        return employeeNumber;
                    }
                }

                method.SetReturnValue(string.Empty);
                return string.Empty;
            }
        }

        #endregion Public Methods and Operators

        #region Methods

        /// <summary>
        /// Returns the GUID of the user whose ID field matches the given number, or Guid.Empty when
        /// the number is empty or no such user is returned.
        /// </summary>
        private Guid ReadClerk(string clerkNumber)
        {
            using (var method = Tracer.TraceMethod(clerkNumber))
            using (var lawfileReadWatch = new TraceScope(CommonComponent.DataModule.ReadPhantasy, "ReadClerk"))
            {
                // A null or empty number returns Guid.Empty without a request.
                if (string.IsNullOrEmpty(clerkNumber))
                {
                    lawfileReadWatch.Done();
                    method.SetReturnValue(Guid.Empty);
                    return Guid.Empty;
                }

                var clerkGuid = Guid.Empty;
                var request = this._requestHelper.CreateDataObjectCollectionAccessReadRequest(
                    ELEMENT_BENUTZER,
                    DATA_CONTRACT_PHANTASY_MASTERDATA,
                    DATA_ENVIRONMENT_DEFAULT,
                    string.Format(SACHBEARBEITER_NUMMER_FORMAT, clerkNumber));

                using (var response = this._requestHandler.Execute(request))
                {
                    if (response.HasData)
                    {
                        using (var reader = response.CreateReader())
                        {
                            reader.Read();

                            // Each Benutzer element is opened and its children are scanned; if
                            // several users are returned, the ID of the last one wins.
                            while (reader.NodeType != XmlNodeType.None && reader.ReadState == ReadState.Interactive)
                            {
                                if (reader.Name == ELEMENT_BENUTZER)
                                {
                                    reader.ReadStartElement();
                                    reader.MoveToContent();

                                    while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
                                    {
                                        if (reader.NodeType == XmlNodeType.Element)
                                        {
                                            if (reader.LocalName == "ID")
                                            {
                                                // The ID content must be a valid GUID string, or the
                                                // constructor throws FormatException.
                                                clerkGuid = new Guid(reader.ReadElementContentAsString());
                                            }
                                            else
                                            {
                                                reader.Skip();
                                            }
                                        }

                                        reader.MoveToContent();
                                    }

                                    reader.ReadEndElement();
                                }
                                else
                                {
                                    reader.Read();
                                }
                            }
                        }
                    }
                }

                lawfileReadWatch.Done();
                method.SetReturnValue(clerkGuid);
                return clerkGuid;
            }
        }

        /// <summary>
        /// Reads the four attributes of the current Akte element into a new BrowseLawfile and never
        /// returns null; the caller is responsible for moving past the element afterwards.
        /// </summary>
        private static BrowseLawfile ReadXmlBrowseLawfile(XmlReader reader)
        {
            using (var method = Tracer.TraceMethod(reader))
            {
                var lawFile = new BrowseLawfile();

                // lese GUID
                reader.MoveToAttribute("ID");
                // The GUID is lower-cased, so browse IDs are always lowercase, while
                // ReadSingleLawfile upper-cases its filter value.
                lawFile.ID = reader.ReadContentAsString().ToLower();

                // lese Registerbezeichnung
                reader.MoveToAttribute("RegisterNr");
                lawFile.RegisterNummer = reader.ReadContentAsString();

                // lese Rubrum
                reader.MoveToAttribute("Kurzrubrum");
                lawFile.Kurzrubrum = reader.ReadContentAsString();

                // lese Sachbearbeiter
                reader.MoveToAttribute("SB");
                lawFile.Sachbearbeiter = reader.ReadContentAsString();

                method.SetReturnValue(lawFile);
                return lawFile;
            }
        }

        /// <summary>
        /// Reads one assignment element's children in any order, skipping unknown ones, and never
        /// returns null; if the element is empty, the defaults are returned and the reader is not
        /// moved.
        /// </summary>
        private static LawfileAssignment ReadLawFileAssignmentXml(XmlReader reader)
        {
            using (var method = Tracer.TraceMethod(reader))
            {
                // Start with dummy = 1. This is a trick to add a dummy entry at the end of the list, so that everything looks very comfortable
                var lawFileAssignment = new LawfileAssignment { Dummy = 1 };

                if (reader.IsEmptyElement == false)
                {
                    // Move to AktenAuftrag element.
                    reader.ReadStartElement();

                    // Move to inner content
                    reader.MoveToContent();

                    while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            switch (reader.LocalName)
                            {
                                case "Akte_Nr":
                                    lawFileAssignment.LawfileNumber = reader.ReadElementContentAsString();
                                    break;

                                case "Akte_SO":
                                    // The numeric and boolean reads throw when the content does
                                    // not parse as that type; Aktuell accepts the XML boolean
                                    // forms true, false, 1 and 0.
                                    lawFileAssignment.LawfileLocation = reader.ReadElementContentAsInt();
                                    break;

                                case "AuftragNr":
                                    lawFileAssignment.Number = reader.ReadElementContentAsInt();
                                    break;

                                case "AuftBezeichnung":
                                    lawFileAssignment.Name = reader.ReadElementContentAsString();
                                    break;

                                case "AuftragJahr":
                                    // The year is read as an int and then narrowed to short, e.g.
                                    // 2024 fits unchanged.
                                    lawFileAssignment.YearOfAssignment = (short)reader.ReadElementContentAsInt();
                                    break;

                                case "Aktuell":
                                    lawFileAssignment.IsCurrent = reader.ReadElementContentAsBoolean();
                                    break;

                                default:
                                    // Skip to next element.
                                    reader.Skip();
                                    break;
                            }
                        }

                        // Skip to the end of the element; return to the start of the next element
                        reader.MoveToContent();
                    }

                    // Skip to the end of "AktenAuftrag".
                    reader.ReadEndElement();
                }

                method.SetReturnValue(lawFileAssignment);
                return lawFileAssignment;
            }
        }

        /// <summary>
        /// Expects the reader on an Akte start element with children. It consumes everything up to
        /// and including the matching end tag, filling the known fields in whatever order they
        /// appear and skipping unknown elements.
        /// </summary>
        private static Lawfile ReadXmlLawfile(XmlReader reader)
        {
            using (var method = Tracer.TraceMethod(reader))
            {
                var lawfile = new Lawfile();

                // read main element Akte
                reader.ReadStartElement();

                // move to inner content
                reader.MoveToContent();

                while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.LocalName)
                        {
                            case "ID":
                                lawfile.Id = reader.ReadElementString();
                                break;

                            case "RegisterNr":
                                lawfile.RegisterNumber = reader.ReadElementString();
                                break;

                            case "Rubrum":
                                lawfile.Rubrum = reader.ReadElementString();
                                break;

                            case "ProjektNr":
                                lawfile.ProjectNumber = reader.ReadElementString();
                                break;

                            case "StandortO":
                                lawfile.LocationNumber = reader.ReadElementContentAsInt();
                                break;

                            case "SachbearbeiterNr":
                                // When SachbearbeiterNr is missing, ClerkNumber stays null, which
                                // GetEmployeeNumberForClerk treats as having no clerk.
                                lawfile.ClerkNumber = reader.ReadElementContentAsInt();
                                break;

                            case "AblageNr":
                                // Missing AblageNr or Reaktiviert elements leave both at 0, so
                                // IsDiscarded is false.
                                lawfile.AblageNr = reader.ReadElementContentAsInt();
                                break;

                            case "Reaktiviert":
                                lawfile.Reaktiviert = reader.ReadElementContentAsInt();
                                break;

                            case "BWMandant_GUID":
                                // The content must be a valid GUID string, or the constructor
                                // throws FormatException.
                                lawfile.BusinessTaxClientId = new Guid(reader.ReadElementContentAsString());
                                break;

                            default:
                                // Skip to next element
                                reader.Skip();
                                break;
                        }
                    }

                    // we arrived at the end of the element; we move to the start of the next element
                    reader.MoveToContent();
                }

                reader.ReadEndElement();

                method.SetReturnValue(lawfile);
                return lawfile;
            }
        }

        #endregion Methods
    }
}
