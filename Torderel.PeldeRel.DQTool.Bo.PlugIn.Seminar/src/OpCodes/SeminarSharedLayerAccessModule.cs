/*
 * Defines the trace operation codes for the seminar shared-layer access module as static OPCode
 * fields, each built by the private Create helper from a small integer. Every code gets the
 * Framework domain, the DQToolPlugIn component and the SeminarSharedLayerAccess module value, so
 * only the integer differs between fields. The fields are initialised in declaration order when
 * the class is first used. Create reads only constants, so that order does not affect the
 * resulting values.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Seminar.OpCodes
{
  /// <summary>
  /// Sealed and holding only static fields; it derives from PlugInSeminarComponent to reach the
  /// protected Module enum that MODULE uses.
  /// </summary>
  public sealed class SeminarSharedLayerAccessModule : PlugInSeminarComponent
  {
    /// <summary>
    /// Fixed to Module.SeminarSharedLayerAccess, whose value is 4 in PlugInSeminarComponent; Create
    /// casts it to int, so renumbering that enum member changes every code in this class.
    /// </summary>
    private const Module MODULE = Module.SeminarSharedLayerAccess;

    // all OpCodes are collected in a single file, segregated by files
    public static readonly OPCode ReadAuftragAjNrPlatzhalter = Create(1);
    public static readonly OPCode ReadPhantasyPlatzhalter = Create(2);
    public static readonly OPCode GetAllSeminars = Create(3);
    public static readonly OPCode GetAllOrder = Create(4);
    public static readonly OPCode GetAllCaseFiles = Create(5);
    public static readonly OPCode GetNewSeminarsDataSet = Create(6);
    public static readonly OPCode GetNewOrdersDataSet = Create(7);
    public static readonly OPCode GetNewCaseFilesDataSet = Create(8);
    public static readonly OPCode FillSeminarDataSet = Create(9);
    public static readonly OPCode FillOrdersDataSet = Create(10);
    public static readonly OPCode FillFileCaseDataSet = Create(11);
    public static readonly OPCode GetSeminarByOrderNumber = Create(12);
    public static readonly OPCode GetSeminarByCaseFileNumber = Create(13);
    public static readonly OPCode GetOrderByLehrgangId = Create(14);
    public static readonly OPCode GetOrderByCaseFileNumber = Create(15);
    public static readonly OPCode GetCaseFileByLehrgangId = Create(16);
    public static readonly OPCode GetCaseFileByOrderNumber = Create(17);
    public static readonly OPCode GetSeminarByLehrgangsName = Create(18);
    public static readonly OPCode GetSeminarByLehrgangSchluessel = Create(19);
    public static readonly OPCode GetOrderByOrderNumber = Create(20);
    public static readonly OPCode GetOrderByOrderName = Create(21);
    public static readonly OPCode GetCaseFileByCaseFileNumber = Create(48);
    public static readonly OPCode GetCaseFileByCaseFileName = Create(49);
    public static readonly OPCode GetSeminarByOrderName = Create(22);
    public static readonly OPCode GetSeminarByCaseFileName = Create(23);
    public static readonly OPCode GetOrderByLehrgangsName = Create(24);
    public static readonly OPCode GetCaseFileByLehrgangsName = Create(25);
    public static readonly OPCode GetCaseFileByOrderName = Create(26);
    public static readonly OPCode GetValidationItem = Create(27);
    public static readonly OPCode GetCostCentreByUntId = Create(28);
    public static readonly OPCode GetAllOrderByLehrgangSchluessel = Create(29);
    public static readonly OPCode GetAllCaseFilesByLehrgangSchluessel = Create(30);
    public static readonly OPCode GetValidationItemForIArchiv = Create(31);
    public static readonly OPCode GetValidationItemForIBeleg = Create(32);
    public static readonly OPCode GetAllSeminarsCount = Create(33);
    public static readonly OPCode GetAllOrderByLehrgangSchluesselCount = Create(34);
    public static readonly OPCode GetAllCaseFilesByLehrgangIdCount = Create(35);
    public static readonly OPCode GetAllCaseFilesCount = Create(36);
    public static readonly OPCode GetAllOrderCount = Create(37);
    public static readonly OPCode GetAllCostCentresCount = Create(38);
    public static readonly OPCode GetAllOrderByCaseFileCount = Create(39);
    public static readonly OPCode GetAllOrdersByCaseFileNumber = Create(40);
    public static readonly OPCode GetPlatzhalterOrder = Create(41);
    public static readonly OPCode FillExtendedValidationItemValuesFromSeminar = Create(42);
    public static readonly OPCode FillExtendedValidationItemValuesFromOrder = Create(43);
    public static readonly OPCode FillExtendedValidationItemValuesFromCaseFile = Create(44);
    public static readonly OPCode FillExtendedValidationItemValuesFromCostCentre = Create(45);
    public static readonly OPCode GetPlatzhalterSeminar = Create(46);
    public static readonly OPCode GetSeminarByLehrgangId = Create(47);

    /// <summary>
    /// Builds an OPCode from OPDomain.Framework, the fixed 9, the DQToolPlugIn component as int,
    /// this class's module as int, the given code and tags; for example Create(3) gives component
    /// DQToolPlugIn, module 4, code 3, tags None.
    /// </summary>
    private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.None)
    {
      return new OPCode(OPDomain.Framework, 9, (int)Component.DQToolPlugIn, (int)MODULE, code, tags);
    }
  }
}
