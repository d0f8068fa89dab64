/*
 * Maps one row of N_BETREFF_EXT, combining plain columns with five related records: area, folder,
 * register, and outbound and inbound document type. Each related record is bound through
 * DmsDataModelMappings to an id column and a name column, with the id column named as the foreign
 * key. Each is held in a private field and created lazily through DmsServiceProvider.GetDto on
 * first read, so a freshly built record exposes non-null related objects whose mapped columns can
 * be filled in. The remaining properties are flags, names, a format rule and the shared SYS*
 * bookkeeping columns.
 */
using System;
using System.Globalization;
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
  /// <summary>
  /// Defines the <see cref="ExtendedTopic" />
  /// </summary>
  [DmsDataModelTableName("N_BETREFF_EXT")]
  [DmsDto(typeof(IExtendedTopic))]
  public class ExtendedTopic : DmsBaseDto, IExtendedTopic
  {
    /// <summary>
    /// Returns a string that represents the current object.
    /// </summary>
    /// <returns>A string that represents the current object.</returns>
    public override string ToString()
    {
      // The Identifier label holds SysRowId, not a separate identifier column. A SysRowId of "R1"
      // gives "Extended Topic=ExtendedTopic;Identifier=R1", and a null SysRowId leaves the text
      // after "Identifier=" empty.
      return string.Format(CultureInfo.InvariantCulture, "Extended Topic={0};Identifier={1}", GetType().Name, SysRowId);
    }

    /// <summary>
    /// Stays null until Area is first read or assigned.
    /// </summary>
    private IArea _area;

    /// <summary>
    /// Gets or sets the IArea
    /// </summary>
    [DmsDataModelMappings(new[] { "ARP_BEREICH_ID", "ARP_BEREICH_BEZ" }, ForeignKeys = new[] { "ARP_BEREICH_ID" })]
    public IArea Area
    {
      // On the first read the ?? stores the GetDto<IArea>() result in the field, so later reads
      // return that same object. Values written into it, such as the ARP_BEREICH_ID and
      // ARP_BEREICH_BEZ columns, stay attached to this record.
      get { return _area ?? (_area = DmsServiceProvider.GetDto<IArea>()); }
      // Assigning null does not keep Area null, because the next read fetches a fresh object
      // again.
      set { _area = value; }
    }

    /// <summary>
    /// Stays null until Folder is first read or assigned.
    /// </summary>
    private IFolder _folder;

    /// <summary>
    /// Gets or sets the IFolder
    /// </summary>
    [DmsDataModelMappings(new[] { "ARP_ORDNER_ID", "ARP_ORDNER_BEZ" }, ForeignKeys = new[] { "ARP_ORDNER_ID" })]
    public IFolder Folder
    {
      // Stores the first GetDto<IFolder>() result, so every later read shares one folder object
      // for the ARP_ORDNER_ID and ARP_ORDNER_BEZ columns.
      get { return _folder ?? (_folder = DmsServiceProvider.GetDto<IFolder>()); }
      // A null assignment is replaced by a new object on the next read.
      set { _folder = value; }
    }

    /// <summary>
    /// Stays null until Register is first read or assigned.
    /// </summary>
    private IRegister _register;

    /// <summary>
    /// Gets or sets the IRegister
    /// </summary>
    [DmsDataModelMappings(new[] { "ARP_REGISTER_ID", "ARP_REGISTER_BEZ" }, ForeignKeys = new[] { "ARP_REGISTER_ID" })]
    public IRegister Register
    {
      // Stores the first GetDto<IRegister>() result, so the ARP_REGISTER_ID and ARP_REGISTER_BEZ
      // columns map onto one shared object.
      get { return _register ?? (_register = DmsServiceProvider.GetDto<IRegister>()); }
      // A null assignment is replaced by a new object on the next read.
      set { _register = value; }
    }

    /// <summary>
    /// Gets or sets the Name
    /// </summary>
    [DmsDataModelMapping("BETREFF_EXT")]
    public string Name { get; set; }

    /// <summary>
    /// Unlike area, folder and register, the mapping lists the name column before the number
    /// column, but the foreign key is still the number column PA_DOKUART_NR.
    /// </summary>
    private IOutboundDocumentType _outboundDocumentType;

    /// <summary>
    /// Gets or sets the IOutboundDocumentType
    /// </summary>
    [DmsDataModelMappings(new[] { "PA_DOKUART_BEZ", "PA_DOKUART_NR" }, ForeignKeys = new[] { "PA_DOKUART_NR" })]
    public IOutboundDocumentType OutboundDocumentType
    {
      // Stores the first GetDto<IOutboundDocumentType>() result, so later reads return the same
      // object.
      get { return _outboundDocumentType ?? (_outboundDocumentType = DmsServiceProvider.GetDto<IOutboundDocumentType>()); }
      // A null assignment is replaced by a new object on the next read.
      set { _outboundDocumentType = value; }
    }

    /// <summary>
    /// Gets or sets the OutboundAddressorRecipient
    /// </summary>
    [DmsDataModelMapping("PA_EMPFAENGER_BEZ")]
    public String OutboundAddressorRecipient { get; set; }

    /// <summary>
    /// Mapped through PE_DOKUART_BEZ and PE_DOKUART_NR, with the number column as the foreign key.
    /// </summary>
    private IInboundDocumentType _inboundDocumentType;

    /// <summary>
    /// Gets or sets the IInboundDocumentType
    /// </summary>
    [DmsDataModelMappings(new[] { "PE_DOKUART_BEZ", "PE_DOKUART_NR" }, ForeignKeys = new[] { "PE_DOKUART_NR" })]
    public IInboundDocumentType InboundDocumentType
    {
      // Stores the first GetDto<IInboundDocumentType>() result, so later reads return the same
      // object.
      get { return _inboundDocumentType ?? (_inboundDocumentType = DmsServiceProvider.GetDto<IInboundDocumentType>()); }
      // A null assignment is replaced by a new object on the next read.
      set { _inboundDocumentType = value; }
    }

    /// <summary>
    /// Gets or sets the InboundAddressorRecipient
    /// </summary>
    [DmsDataModelMapping("PE_ABSENDER_BEZ")]
    public String InboundAddressorRecipient { get; set; }

    /// <summary>
    /// Gets or sets the OutboundStatus
    /// </summary>
    [DmsDataModelMapping("PA_STATUS")]
    public Boolean OutboundStatus { get; set; }

    /// <summary>
    /// Gets or sets the InboundStatus
    /// </summary>
    [DmsDataModelMapping("PE_STATUS")]
    public Boolean InboundStatus { get; set; }

    /// <summary>
    /// Gets or sets the TopicExtension
    /// </summary>
    [DmsDataModelMapping("WI_BEZ")]
    public string TopicExtension { get; set; }

    /// <summary>
    /// Gets or sets the FormatRule
    /// </summary>
    [DmsDataModelMapping("FORMATREGEL")]
    public string FormatRule { get; set; }

    /// <summary>
    /// Gets or sets the IsReferenceFile
    /// </summary>
    [DmsDataModelMapping("HANDAKTE_CHECK")]
    public Boolean IsReferenceFile { get; set; }

    /// <summary>
    /// Gets or sets the RecordStateName
    /// </summary>
    [DmsDataModelMapping("DOKU_STATUS_BEZ")]
    public string RecordStateName { get; set; }

    /// <summary>
    /// Gets or sets the ResponsibleEmployeeName
    /// </summary>
    [DmsDataModelMapping("ERLEDIGUNG_BEZ")]
    public string ResponsibleEmployeeName { get; set; }

    /// <summary>
    /// Gets or sets the NoticeEmployee
    /// </summary>
    [DmsDataModelMapping("KENNTNIS_BEZ")]
    public string NoticeEmployee { get; set; }

    /// <summary>
    /// Gets or sets the PriorityName
    /// </summary>
    [DmsDataModelMapping("PRIO_BEZ")]
    public string PriorityName { get; set; }

    /// <summary>
    /// Gets or sets the ClientName
    /// </summary>
    [DmsDataModelMapping("MANDANT_BEZ")]
    public string ClientName { get; set; }

    /// <summary>
    /// Gets or sets the SysTimeStamp
    /// </summary>
    [DmsDataModelMapping("SYSTIMESTAMP")]
    public DateTime SysTimeStamp { get; set; }

    /// <summary>
    /// Gets or sets the SysModifyUser
    /// </summary>
    [DmsDataModelMapping("SYSMODIFYUSER")]
    public string SysModifyUser { get; set; }

    /// <summary>
    /// Gets or sets the SysIndexState
    /// </summary>
    [DmsDataModelMapping("SYSINDEXSTATE")]
    public Int32 SysIndexState { get; set; }

    /// <summary>
    /// Gets or sets the SysRowId
    /// </summary>
    [DmsDataModelMapping("SYSROWID")]
    public string SysRowId { get; set; }
  }
}
