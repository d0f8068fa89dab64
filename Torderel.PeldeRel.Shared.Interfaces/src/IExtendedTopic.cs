using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    /// <summary>
    /// Provides the topic of the corporation.
    /// </summary>
    public interface IExtendedTopic : IDmsBaseDto
    {
        /// <summary>
        /// Provides the area of the topic.
        /// </summary>
        IArea Area { get; set; }

        /// <summary>
        /// Provides the folder of the topic.
        /// </summary>
        IFolder Folder { get; set; }

        /// <summary>
        /// Provides the register of the topic.
        /// </summary>
        IRegister Register { get; set; }

        /// <summary>
        /// Provides the name of the topic.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Provides the outbound document type of the topic.
        /// </summary>
        IOutboundDocumentType OutboundDocumentType { get; set; }

        /// <summary>
        /// Provides the outbound addressor/recipient of the topic.
        /// </summary>
        string OutboundAddressorRecipient { get; set; }

        /// <summary>
        /// Provides the inbound document type of the topic.
        /// </summary>
        IInboundDocumentType InboundDocumentType { get; set; }

        /// <summary>
        /// Provides the inbound addressor/recipient of the topic.
        /// </summary>
        string InboundAddressorRecipient { get; set; }

        /// <summary>
        /// Provides the outbound status of the topic.
        /// </summary>
        bool OutboundStatus { get; set; }

        /// <summary>
        /// Provides the inbound status of the topic.
        /// </summary>
        bool InboundStatus { get; set; }

        /// <summary>
        /// Provides the topic extension of the topic.
        /// </summary>
        string TopicExtension { get; set; }

        /// <summary>
        /// Provides the format rule of the topic.
        /// </summary>
        string FormatRule { get; set; }

        /// <summary>
        /// Provides the status if the topic is a reference file.
        /// </summary>
        bool IsReferenceFile { get; set; }

        /// <summary>
        /// Provides the record state of the topic.
        /// </summary>
        string RecordStateName { get; set; }

        /// <summary>
        /// Provides the responsible employee of the topic.
        /// </summary>
        string ResponsibleEmployeeName { get; set; }

        /// <summary>
        /// Provides the notice employee of the topic.
        /// </summary>
        string NoticeEmployee { get; set; }

        /// <summary>
        /// Provides the priority of the topic.
        /// </summary>
        string PriorityName { get; set; }

        /// <summary>
        /// Provides the client name of the topic.
        /// </summary>
        string ClientName { get; set; }

        /// <summary>
        /// Gets the current time stamp of the current instance in DATABASE.
        /// </summary>
        DateTime SysTimeStamp { get; set; }

        /// <summary>
        /// Gets the current modified user of the current instance in DATABASE.
        /// </summary>
        string SysModifyUser { get; set; }

        /// <summary>
        /// Gets the record state of the current instance in DATABASE.
        /// </summary>
        int SysIndexState { get; set; }

        /// <summary>
        /// Gets the row id of the current instance in DATABASE.
        /// </summary>
        string SysRowId { get; set; }
    }
}
