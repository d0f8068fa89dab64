namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    using System;

    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

    /// <summary>
    /// Every reader factory except CreateReaderFilterAllOrderTypeClientHavingCaseFile is bound to
    /// one OrderType. The FormatTypeResponsibleEmployeeOrPartner passed in should match the one
    /// used for the timestamp.
    /// </summary>
    public interface IOrderDataProvider
    {
        bool ExistsLastDateTimeForMasterDataTransferOfChangedOrders();
        string GetLastDateTimeForMasterDataTransferOfChangedOrders(
            OrderType orderType,
            FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner);

        IOrderDataReader CreateReaderAllOrders(
            OrderType orderType, 
            FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner);

        IOrderDataReader CreateReaderFilterChangedOrders(
            OrderType orderType, 
            FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner);

        IOrderDataReader CreateReaderFilterOrderYear(
            OrderType orderType,
            FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner,
            int year);

        IOrderDataReader CreateReaderFilterClient(
            OrderType orderType,
            FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner,
            Guid clientGuid);

        IOrderDataReader CreateReaderFilterAllOrderTypeClientHavingCaseFile(
            FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner);

        IOrderDataReader CreateReaderFilterSpecificOrder(
            OrderType orderType, 
            FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner, 
            string yearNumber);
    }

    /// <summary>
    /// Declares how orders are read for master-data transfer. IOrderDataProvider builds an
    /// IOrderDataReader for one format type and usually one OrderType. The reader covers all
    /// orders, changed orders, one year, one client guid, one yearNumber, or client orders that
    /// have a case file. The last-transfer timestamp for changed orders can be checked and read.
    /// The reader is walked with GetFirst and then GetNext, and it must be disposed.
    /// </summary>
    public interface IOrderDataReader : IDisposable
    {
        OrderType OrderType { get; }

        /// <summary>
        /// Write-only flag that decides whether closing the reader deletes the last timestamp. Set
        /// it before disposing.
        /// </summary>
        bool DeleteLastTimestampOnClose { set; }

        long Count();

        long CountNo();

        /// <summary>
        /// Starts the walk that GetNext continues.
        /// </summary>
        IOrder GetFirst();

        /// <remarks>
        /// Attention, this is an iterator function.
        /// Do never perform a save operation within the enumeration context.
        /// </remarks>
        IOrder GetNext();
    }
}
