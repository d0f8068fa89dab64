/*
 * Turns a deserialized XML setup root into a dictionary of table setups keyed by table name. The
 * XML class mirrors the root element and holds a plain array of table entries. The runtime class's
 * data constructor copies each entry into a BetreffKniggeManagerTablesSetup and stores it under
 * that entry's name.
 */
using System;
using System.Collections.Generic;
using Torderel.Framework.ConfigurationModel;

#pragma warning disable 1591

namespace Torderel.PeldeRel.DocTrayPlugIn.Business.Dms.BetreffKnigge.Setup
{
	#region BetreffKniggeManagerSetup class

	[ConfigurationSerializable(typeof(BetreffKniggeManagerSetupXml), UseTokenReplacer = false)]
	public sealed class BetreffKniggeManagerSetup : IConfigurationSerializable
	{
		#region Member Variables

		private readonly IDictionary<string, BetreffKniggeManagerTablesSetup> tables = new Dictionary<string, BetreffKniggeManagerTablesSetup>();

		#endregion

		#region Properties

		internal IDictionary<string, BetreffKniggeManagerTablesSetup> Tables
		{
			get { return tables; }
		}

		#endregion

		#region Ctor's

		public BetreffKniggeManagerSetup() {}

		/// <summary>
		/// Accepts any object, but only a BetreffKniggeManagerSetupXml is loaded; null or any other
		/// type leaves Tables empty.
		/// </summary>
		public BetreffKniggeManagerSetup(object data)
		{
			if (data != null && data is BetreffKniggeManagerSetupXml)
			{
				LoadSetup(data as BetreffKniggeManagerSetupXml);
			}
		}

		#endregion

		#region IConfigurationSerializable Members

		public object GetConfigurationData()
		{
			return null;
		}

		#endregion

		#region Private Members

		private void LoadSetup(BetreffKniggeManagerSetupXml setupXml)
		{
			// Clearing first means Tables holds exactly the entries of the given setup.
			tables.Clear();

			if (setupXml.Tables != null)
			{
				foreach (BetreffKniggeManagerTablesSetupXml setup in setupXml.Tables)
				{
					// Dictionary.Add throws on a duplicate table name or a null name, so two table
					// elements with the same name abort loading.
					tables.Add(setup.Name, new BetreffKniggeManagerTablesSetup(setup));
				}
			}
		}

		#endregion
	}

	#endregion

	#region BetreffKniggeManagerSetupXml class

	[Serializable]
	[System.Xml.Serialization.XmlSerializerAssembly]
	[System.Xml.Serialization.XmlRoot("betreffKniggeManager", Namespace = "http://xml.vendor.example/Dms/BetreffKniggeManager/v01")]
	public sealed class BetreffKniggeManagerSetupXml
	{
		#region Member variables

		private BetreffKniggeManagerTablesSetupXml[] tables;

		#endregion

		#region Properties

		/// <summary>
		/// Expects a tables element wrapping table elements; when tables is absent the array stays
		/// null, and LoadSetup then treats it as empty.
		/// </summary>
		[System.Xml.Serialization.XmlArray("tables")]
		[System.Xml.Serialization.XmlArrayItem("table")]
		public BetreffKniggeManagerTablesSetupXml[] Tables
		{
			get { return tables; }
			set { tables = value; }
		}

		#endregion
	}

	#endregion
}

#pragma warning restore 1591
