/*
 * Holds one mapping entry: two source names, a target name with display and value parts, the
 * property to set, and a rule flag. The XML class is filled by XmlSerializer from child elements,
 * one element per property. The runtime class copies those values field by field through its data
 * constructor. ToString is used to render an entry as one line of text.
 */
using System;
using Torderel.Framework.ConfigurationModel;

#pragma warning disable 1591

namespace Torderel.PeldeRel.DocTrayPlugIn.Business.Dms.BetreffKnigge.Setup
{
	#region BetreffKniggeManagerMappingSetup class

	[ConfigurationSerializable(typeof(BetreffKniggeManagerMappingSetupXml))]
	public sealed class BetreffKniggeManagerMappingSetup
	{
		#region Properties

		public string DmsSourceName { get; set; }

		public string DataSourceName { get; set; }

		public string TargetName { get; set; }

		public string TargetNameDisplay { get; set; }

		public string TargetNameValue { get; set; }

		public string TargetPropertyToSet { get; set; }

		public bool IsRule { get; set; }

		#endregion

		#region Ctor's

		public BetreffKniggeManagerMappingSetup() {}

		/// <summary>
		/// The argument is cast with as, so null or an object of another type reaches LoadSetup as
		/// null, and reading its first property throws NullReferenceException.
		/// </summary>
		public BetreffKniggeManagerMappingSetup(object data)
		{
			LoadSetup(data as BetreffKniggeManagerMappingSetupXml);
		}

		#endregion

		#region Overrides

		public override string ToString()
		{
			// String concatenation writes null properties as empty text, so an entry with only
			// IsRule set gives "BetreffKniggeManagerMappingSetup:
			// DataSourceName=;DmsSourceName=;IsRule=True;TargetName=;TargetNameDisplay=;TargetNameValue=;TargetPropertyToSet=".
			return GetType().Name
				+ ": DataSourceName=" + DataSourceName
				+ ";DmsSourceName=" + DmsSourceName
				+ ";IsRule=" + IsRule
				+ ";TargetName=" + TargetName
				+ ";TargetNameDisplay=" + TargetNameDisplay
				+ ";TargetNameValue=" + TargetNameValue
				+ ";TargetPropertyToSet=" + TargetPropertyToSet;
		}

		#endregion

		#region Private Members

		/// <summary>
		/// Copies every value unchanged, with no trimming or defaulting, so missing XML elements
		/// stay null here and IsRule stays false.
		/// </summary>
		private void LoadSetup(BetreffKniggeManagerMappingSetupXml setupXml)
		{
			DmsSourceName = setupXml.DmsSourceName;
			DataSourceName = setupXml.DataSourceName;
			TargetName = setupXml.TargetName;
			TargetNameDisplay = setupXml.TargetNameDisplay;
			TargetNameValue = setupXml.TargetNameValue;
			TargetPropertyToSet = setupXml.TargetPropertyToSet;
			IsRule = setupXml.IsRule;
		}

		#endregion
	}

	#endregion

	#region BetreffKniggeManagerMappingSetupXml class

	/// <summary>
	/// Each property is read from a child element of the same camel-case name; isRule uses XML
	/// boolean syntax, so "true" or "1" set it and an absent element leaves it false.
	/// </summary>
	[Serializable]
	public sealed class BetreffKniggeManagerMappingSetupXml
	{
		#region Member variables

		private string dmsSourceName;
		private string dataSourceName;
		private string targetName;
		private string targetNameDisplay;
		private string targetNameValue;
		private string targetPropertyToSet;
		private bool isRule;

		#endregion

		#region Properties

		[System.Xml.Serialization.XmlElement("dmsSourceName")]
		public string DmsSourceName
		{
			get { return dmsSourceName; }
			set { dmsSourceName = value; }
		}

		[System.Xml.Serialization.XmlElement("dataSourceName")]
		public string DataSourceName
		{
			get { return dataSourceName; }
			set { dataSourceName = value; }
		}

		[System.Xml.Serialization.XmlElement("targetName")]
		public string TargetName
		{
			get { return targetName; }
			set { targetName = value; }
		}

		[System.Xml.Serialization.XmlElement("targetNameDisplay")]
		public string TargetNameDisplay
		{
			get { return targetNameDisplay; }
			set { targetNameDisplay = value; }
		}

		[System.Xml.Serialization.XmlElement("targetNameValue")]
		public string TargetNameValue
		{
			get { return targetNameValue; }
			set { targetNameValue = value; }
		}

		[System.Xml.Serialization.XmlElement("targetPropertyToSet")]
		public string TargetPropertyToSet
		{
			get { return targetPropertyToSet; }
			set { targetPropertyToSet = value; }
		}

		[System.Xml.Serialization.XmlElement("isRule")]
		public bool IsRule
		{
			get { return isRule; }
			set { isRule = value; }
		}

		#endregion
	}

	#endregion
}

#pragma warning restore 1591
