/*
 * Wraps the read-only document property base type with settable backing properties. Code that
 * holds this concrete type can fill in or change the name, display value, stored value, store flag
 * and modified flag. Callers that see only the base type still read these values through the
 * overridden getters.
 */
namespace Torderel.PeldeRel.Shared.Base.PrivateInterfaces
{
	using System;

    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

    public sealed class DmsDocumentPropertyModifiable : DmsDocumentProperty
    {
		#region Public

		#region Properties

        public override string Name
        {
            get { return this.NameProperty; }
        }

        public string NameProperty { get; set; }

        public override string StringValue
        {
            get { return this.StringValueProperty; }
        }

        public string StringValueProperty { get; set; }

        public override object DatastoreValue
        {
            get { return this.DatastoreValueProperty; }
        }

        public object DatastoreValueProperty { get; set; }

        /// <summary>
        /// DatastoreType has no base-class counterpart, so it can only be reached through this
        /// concrete type.
        /// </summary>
        public Type DatastoreType { get; set; }

        public override bool DataStoreInformation
        {
            get { return this.DataStoreInformationProperty; }
        }

        public bool DataStoreInformationProperty { get; set; }

        public override bool Modified
        {
            get { return this.ModifiedProperty; }
        }

        public bool ModifiedProperty { get; set; }

		#endregion

		#endregion
    }
} //ns
