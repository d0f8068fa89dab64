/*
 * Reflection helpers shared by the generated data objects, working only through public properties,
 * the IDataObject parent links and XML serialization attributes. One group navigates the object
 * tree: it finds a registered list by key across parents and children and builds a dotted property
 * path from the root down to an object. Another moves object state, either property by property
 * into existing nested instances or through an XmlSerializer round trip. A third group evaluates
 * lists of items carrying from/to dates for the valid value, overlaps and gap-free sequences. Both
 * static fields are shared by every call in the process, not kept per object.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data
{
    using System;
    using System.Reflection;
	using System.Collections;
	using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Globalization;
    using System.Xml.Schema;
    using System.IO;
    using System.Text;
	using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Employee.SddHelper")]
    public class SddHelper
    {
		// Kennzeichen, dass das Objektbaum in dieser Richtung nicht weiter aufgelöst wird (Endlosschleife)
		// Wird für die GetParentCollection belegt
        private static bool rootAlreadyNavigated = false;
		// Dictionary für die Cachelung der Xml-serializer
		private static Dictionary<string, XmlSerializer> serializerCache = new Dictionary<string, XmlSerializer>();

        /// <remarks/>
        public static IList GetCollection(IDataObject source, Dictionary<string, IList> collectionDictionary, string key) 
		{
			// Zunächst im eigenen Objekt nach der Kollektion suchen
			IList result = null;
			// A list registered on the object itself wins. A collection, for example, registers
			// itself with its parent under its element type's full name. Only when this misses is
			// the parent asked, never the object itself as its own parent.
			if (collectionDictionary.ContainsKey(key))
				result = collectionDictionary[key] as IList;
            // Falls nicht im eigenen Objekt vorhanden, und in der Hierarchie weiter oben suchen (aber nicht in die falsche Richtung)
			if (result == null && source.Parent != null && source != source.Parent && (source.Parent.Parent != null || (source.Parent.Parent == null && !rootAlreadyNavigated)))
                result = source.Parent.GetCollection(key);
			// wenn die Kollektion immer noch nicht gefunden wurde und dieses Objekt selbst keine Liste ist, dann schaun wir mal in den Kindern nach
			if (source.Parent == null && !rootAlreadyNavigated 
				&& source.GetType().GetInterface("System.Collections.IList") == null 
				&& result == null) 
			{
				// Set before descending so that a child asked below, whose parent is this root,
				// does not climb back to the root and start the same search again; being static,
				// it holds for every object while set.
				rootAlreadyNavigated = true;
				// Public properties are tried in reflection order, and only those whose type has a
				// GetCollection method.
				foreach (PropertyInfo p in source.GetType().GetProperties()) 
				{
					MethodInfo m = p.PropertyType.GetMethod("GetCollection");
					if (m != null) 
					{
						object value = p.GetValue(source, null);
						// List-valued properties are not searched; only single child objects are
						// asked, and the first non-null list ends the search.
						if (value != null && !(value is IList))
						{
							object[] values = new object[]{key};
							result = m.Invoke(value, values) as IList;
							if (result != null)
								break;
						}
					}
				}
				// Cleared so that a later search from any root may descend again.
				rootAlreadyNavigated = false;
			}
            
            // Null when no level holds the key.
            return result;
        }

		/// <remarks/>
		public static void Copy(object source, object target) 
		{
			// Either side null ends the work, which also stops the recursion when the target holds
			// no nested object. The source's PropertyInfo objects are applied to the target, so
			// the target must be of the source's type or derive from it. XmlIgnore members such as
			// Parent and the Specified flags are skipped, so the back reference is never followed.
			if (source != null && target != null) 
			{
				// erstmal alle vorhandenen Properties holen und durchlaufen
				foreach (PropertyInfo sourceProp in source.GetType().GetProperties()) 
				{
					// nur beschreibbare und serialisierte Properties sind für uns interessant
					if (sourceProp.CanWrite && sourceProp.GetCustomAttributes(typeof(XmlIgnoreAttribute), false).Length == 0) 
					{
						// falls es eine Collection ist, die Einträge der Eltern-Liste übernehmen
						if (sourceProp.PropertyType.GetInterface("IList") != null) 
						{
							// The target keeps its own list object, which is emptied and refilled
							// with the same item references, so items end up shared; a null target
							// list leaves the property as it is.
							object sourceValue = sourceProp.GetValue(source, null);
							if (sourceValue != null) 
							{
								IList sourceCollection = sourceValue as IList;
								IList targetCollection = sourceProp.GetValue(target, null) as IList;
								// Target soll den Array von source einfach überschreiben. Er löscht dabei seine Einträge und fügt die vom Source hinzu.
								if (sourceCollection != null && targetCollection != null) 
								{
									targetCollection.Clear();
									foreach (object o in sourceCollection) 
									{
										targetCollection.Add(o);
									}
								}
							}
						}
						// Wert, der ein anderes Objekt (aber keine Collection) hält
						else if (sourceProp.PropertyType.GetInterface("IDataObject") != null) 
						{
							// A nested data object is copied into the instance the target already
							// holds instead of being replaced; a null source value sets the target
							// property to null.
							object innerSourceObject = sourceProp.GetValue(source, null);
							if (innerSourceObject != null) 
							{
								// Eine Instanz immer kopieren und nicht assignen
								Copy(innerSourceObject, sourceProp.GetValue(target, null));
							}
							else
							{
								if (sourceProp.GetCustomAttributes(typeof(XmlIgnoreAttribute), false).Length == 0)
									sourceProp.SetValue(target, null, null);
							}
						}
						// ordinärer Eintrag
						else 
						{
							object innerSourceObject = sourceProp.GetValue(source, null);
							// The declared type may not be a data object while the runtime value
							// is one; such values are also copied member by member.
							if (innerSourceObject != null && innerSourceObject.GetType().GetInterface("IDataObject") != null) 
							{
								// Eine Instanz immer kopieren und nicht assignen
								Copy(innerSourceObject, sourceProp.GetValue(target, null));
							}
							else 
							{
								// Everything else is assigned, so reference-typed values are
								// shared between source and target.
								sourceProp.SetValue(target, innerSourceObject, null);
							}
						}
					}
				}
			}
		}

		/// <remarks/>
		public static object Clone(object cloneObject) 
		{
			// Deep copy through an in-memory XmlSerializer round trip. Only what XmlSerializer
			// writes survives, so XmlIgnore members such as Parent come back unset, and the type
			// must meet XmlSerializer's needs, such as a public parameterless constructor.
			MemoryStream ms = new MemoryStream();
			// Infos über die Klasse des zu klonenden Objektes holen
			StringBuilder sb = new StringBuilder("");
			// Der ClassType ist der einzige mit Gewährleistung, dass die eindeutig ist
			sb.AppendFormat("{0}", cloneObject.GetType());
			// Es muss klassenweise zwischengespeichert werden
			string classInfo = sb.ToString();
			XmlSerializer xmlS;
			// Serializers are kept per type name from Type.ToString, because building an
			// XmlSerializer is expensive; Clone and SerializeObject share this plain static
			// dictionary.
			if (!serializerCache.TryGetValue(sb.ToString(), out xmlS)) 
			{
				xmlS = new XmlSerializer(cloneObject.GetType());
				serializerCache[classInfo] = xmlS;
			}
			xmlS.Serialize(ms, cloneObject);
			// Wir müssen einmal den Stream auf Anfang setzen
			ms.Seek(0, SeekOrigin.Begin);
			// The stream was rewound first because writing leaves the position at the end; the
			// result is a new object graph of the same type.
			return xmlS.Deserialize(ms);
		}

		/// <remarks/>
		public static XmlElement SerializeObject(object value, string alternativeName, string targetNamespace) 
		{
			// Serializes as Clone does, then loads the output into a fresh XmlDocument so the root
			// element can be renamed.
			MemoryStream ms = new MemoryStream();
			// Infos über die Klasse des zu serialisierenden Objektes holen
			StringBuilder sb = new StringBuilder("");
			// Der ClassType ist der einzige mit Gewährleistung, dass die eindeutig ist
			sb.AppendFormat("{0}", value.GetType());
			// Es muss klassenweise zwischengespeichert werden
			string classInfo = sb.ToString();
			XmlSerializer xmlS;
			if (!serializerCache.TryGetValue(sb.ToString(), out xmlS)) 
			{
				xmlS = new XmlSerializer(value.GetType());
				serializerCache[classInfo] = xmlS;
			}
			xmlS.Serialize(ms, value);
			// Wir müssen einmal den Stream auf Anfang setzen
			ms.Seek(0, SeekOrigin.Begin);
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(ms);
			// Wir tauschen den Namen aus, indem wir ein neues Element erzeugen und die Inhalte kopieren.
			XmlElement newElement = xmlDoc.CreateElement(alternativeName, targetNamespace);
			// The root's attributes include the namespace declarations XmlSerializer writes there,
			// so prefixes used further down stay resolvable.
			if (xmlDoc.DocumentElement != null) 
			{
				foreach (XmlAttribute xmlAttribute in xmlDoc.DocumentElement.Attributes) 
				{
					newElement.Attributes.Append((XmlAttribute)xmlAttribute.Clone());
				}
				// Children keep their names and namespaces; only the root's name and namespace
				// change.
				foreach (XmlNode xmlNode in xmlDoc.DocumentElement.ChildNodes) 
				{
					newElement.AppendChild(xmlNode.Clone());
				}
			}
			// The element is owned by the internal XmlDocument but not attached to it; a caller
			// must import it to place it in another document.
			return newElement;
		}

/// <remarks/>
		public static void ParentChain(ref string chain, object value) 
		{
			// Parent eines IDataObjects immer holen
			IDataObject currentParent = (value as IDataObject).Parent;
			// Der richtige Parent ist aber der des definierten Parents.
			IDataObject definedParent = (value as IDataObject).Parent;

			// The value must implement IDataObject. Each level prepends a segment and the walk
			// ends at an object without Parent, so the chain reads from the root down. Example:
			// root R has a property Employees of a collection type with XmlArrayItem element name
			// Employee, holding an item whose ID is 7. The item's parent is the collection, so the
			// search moves to R, finds Employees and builds Employees.Employee[7]; R has no
			// parent, so the next call stops.
			if (currentParent != null) 
			{
				// wenn der Parent auch ein IList ist, kann es sich hier nicht um die richtige Klasse des Parents handeln, die wird erst noch gesucht
				Type type = currentParent.GetType().BaseType;
				// Collections derive from a list type such as BindingList, so the base type
				// reveals them; the object that owns the collection is the one whose properties
				// name the path.
				if (type != null && type.GetInterface("IList") != null) 
				{
					// wenn wir den Eltern-Container noch durchsuchen, müssen wir selbstverständlich auch den defined Parent eine Stufe höher schieben
					currentParent = currentParent.Parent;
					if (currentParent == null)
					{
						return;
					}
				}

				// nun die Properties des Elternteils holen und mit der Klasse des value Property vergleichen, um ein Element zu finden 
				// das auch die eigenen Kinder enthält.
				PropertyInfo[] parentProps = currentParent.GetType().GetProperties();
				// The first matching property ends the scan; with no match this level adds
				// nothing, but the walk still goes up.
				foreach (PropertyInfo propInfo in parentProps) 
				{
					// Die Properties dürfen nicht von der Serialisierung ausgeschlossen sein 
					// und müssen einen Basistyp haben
					if (propInfo.GetCustomAttributes(typeof(XmlIgnoreAttribute), false).Length == 0 
						&& propInfo.PropertyType.BaseType != null) 
					{
						// Wenn der Propertytyp einem Objekt entspricht, das nicht einer Liste entstammt
						if (propInfo.PropertyType.BaseType.GetInterface("IList") == null && propInfo.PropertyType == value.GetType()) 
						{
							// Wir suchen in der Elternklasse ein Property, dass dieser Instanz entspricht, nur die gehören zu unserem Elternteil.
							if (propInfo.GetValue(currentParent, null) != value) 
							{
								// Another property of the same type that holds a different
								// instance is not on this object's path.
								continue;
							}
							chain = chain.Length > 0 ? propInfo.Name + "." + chain : propInfo.Name;
							break;
						}

						// Wenn der Propertytyp einer Liste entspricht, die ein Objekt dem Typ der definierten Parentebene enthält.
						if (propInfo.PropertyType.BaseType.GetInterface("IList") != null && propInfo.PropertyType == definedParent.GetType()) 
						{
							// Hier sind wir relativ weit oben in der Hierarchie und sollten das Property in der Elternklasse schon gefunden haben.
							// In jedem Fall sollten diese Attribute vorhanden sein
							foreach (object o in propInfo.GetCustomAttributes(typeof(XmlArrayItemAttribute), false)) 
							{
								// Each XmlArrayItem element name is prepended in turn and forms
								// the list-item segment; one naming another item type is skipped.
								if ((o as XmlArrayItemAttribute).Type != null && (o as XmlArrayItemAttribute).Type != value.GetType())
								{
									continue;
								}
								string name = (o as XmlArrayItemAttribute).ElementName;
								// Sonderbehandlung für Elemente in dieser Liste wenn das konkrete Objekt enthalten ist: [x]
								if (value is IDataObject && ((IDataObject)value).Parent.GetType() == propInfo.PropertyType) 
								{
									// Es wird spezifisch nach einem ID- oder KommunikationID-Property gesucht.
									PropertyInfo idInfo = value.GetType().GetProperty("ID");
									// The index comes from an ID property, or KommunikationID if
									// there is none; with neither, the segment has no index.
									if (idInfo == null) 
									{
										idInfo = value.GetType().GetProperty("KommunikationID");
									}
									// nur falls gefunden, ist das für den Pfad interessant.
									if (idInfo != null) 
									{
										// Es wird im current Element eine Objektattribut gesucht, das ein Kind darstellt.
										// Hier nur unter der Annahme, dass die ID global eindeutig ist.
										object subChild = idInfo.GetValue(value, null);
										// Invariant culture keeps the ID free of locale
										// formatting, e.g. Employee[7].
										name = string.Format(CultureInfo.InvariantCulture,"{0}[{1}]", name, subChild);
									}
								}
								// endlich wird die Kette geschlossen.
								chain = chain.Length > 0 ? name + "." + chain : name;
							}
							// The list property's own name goes before its item segment.
							chain = chain.Length > 0 ? propInfo.Name + "." + chain : propInfo.Name;
							break;
						}
					}
				}
				// Solange zurückgehen ... dann eine Ebene höher
				ParentChain(ref chain, currentParent);
			}
		}

		/// <summary>
		/// Suche im Array nach dem für requestedDate gültigen Betrag.
		/// </summary>
		/// <param name = "collection">durchzusuchende Liste</param>
		/// <param name = "requestedDate">Datum, zu dem der gültige Wert gesucht wird</param>
		/// <param name = "propertyNameVon">Property-Name des Datums</param>
		/// <param name = "propertyNameBis">Property-Name des Datums</param>
		/// <param name = "propertyNameWert">Name der zu ermittelnden Wert-Eigenschaft</param>
		public static object GetValue(IList collection, DateTime? requestedDate, string propertyNameVon, string propertyNameBis, string propertyNameWert) 
		{
			// Returns the value of the first item, in list order, whose from/to range contains
			// requestedDate, both ends inclusive and a null end open. Example: items (1 to 31,
			// value 10) and (32 to null, value 20) with requestedDate 40 give 20. A null
			// requestedDate matches only items with both dates null, since lifted comparisons with
			// null are false.
			foreach (object item in collection) 
			{
				bool check = false;
				PropertyInfo datumVonInfo = item.GetType().GetProperty(propertyNameVon);
				PropertyInfo datumBisInfo = item.GetType().GetProperty(propertyNameBis);
				// An item lacking either date property never matches.
				if (datumVonInfo != null && datumBisInfo != null) 
				{
					DateTime? datumVon = datumVonInfo.GetValue(item, null) as DateTime?;
					DateTime? datumBis = datumBisInfo.GetValue(item, null) as DateTime?;
					// Bei null-Definition der Daten wird immer der Wert gefunden
					if ((datumVon == null || datumVon <= requestedDate) && (datumBis == null || requestedDate <= datumBis))
						check = true;
				}
				if (check) 
				{
					PropertyInfo wertInfo = item.GetType().GetProperty(propertyNameWert);
					if (wertInfo != null)
						return wertInfo.GetValue(item, null);
					// A matching item without the value property stops the search with null, even
					// if later items would match.
					break;
				}
			}
			// Also null for an empty list or when nothing matches.
			return null;
		}

		/// <summary>
		/// Suche im Array nach den folgenden der in Zeitraum liegenden Beträgen.
		/// </summary>
		/// <param name = "collection">durchzusuchende Liste</param>
		/// <param name = "beginPeriod">Kennzeichen, ab wann die Liste gefunden werden soll</param>
		/// <param name = "endPeriod">Kennzeichen, bis wann die Liste gefunden werden soll</param>
		/// <param name = "propertyNameVon">Property-Name des Datums</param>
		/// <param name = "propertyNameBis">Property-Name des Datums</param>
		/// <param name = "propertyNameWert">Name der zu ermittelnden Wert-Eigenschaft</param>
		public static IList<object> GetValues(IList collection, DateTime? beginPeriod, DateTime? endPeriod, string propertyNameVon, string propertyNameBis, string propertyNameWert) 
		{
			// Collects, in list order, the values of all items whose period overlaps the requested
			// one; items lacking a date or value property are skipped, and no match yields an
			// empty list, never null.
			IList<object> list = new List<object>();
			foreach (object item in collection) 
			{
				PropertyInfo datumVonInfo = item.GetType().GetProperty(propertyNameVon);
				PropertyInfo datumBisInfo = item.GetType().GetProperty(propertyNameBis);
				if (datumVonInfo != null && datumBisInfo != null) 
				{
					//Eine Überschneidung findet statt, wenn ...
					DateTime? datumVon = datumVonInfo.GetValue(item, null) as DateTime?;
					DateTime? datumBis = datumBisInfo.GetValue(item, null) as DateTime?;
					if (CheckPeriod(beginPeriod, endPeriod, datumVon, datumBis)) 
					{
						PropertyInfo wertInfo = item.GetType().GetProperty(propertyNameWert);
						if (wertInfo != null)
							// nur im Erfolgsfall wird ein Wert zurückgoben, ansonsten mit leerer Liste zurückkommen
							list.Add(wertInfo.GetValue(item, null));
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Prüft, ob die Liste lückenlos ist.
		/// </summary>
		/// <param name = "collection">durchzusuchende Liste</param>
		/// <param name = "propertyNameVon">Property-Name des Datums</param>
		/// <param name = "propertyNameBis">Property-Name des Datums</param>
		public static bool Consistent(IList collection, string propertyNameVon, string propertyNameBis) 
		{
			bool result = true;
			DateTime? datumBisZwischen;
			
			// Unsortierte Liste in das Objekt einklinken, dass die Datumswerte entgegennimt und festhält.
			List<DateTime?> vonDateTimes = new List<DateTime?>();
			List<DateTime?> bisDateTimes = new List<DateTime?>();
			// Liste aufbauen, die von und bis enthält.
			for (int i = 0; i < collection.Count; i++) 
			{
				// Every item must have both date properties; they are read without a null check.
				PropertyInfo datumVonInfo = collection[i].GetType().GetProperty(propertyNameVon);
				PropertyInfo datumBisInfo = collection[i].GetType().GetProperty(propertyNameBis);
				DateTime? datumVon = datumVonInfo.GetValue(collection[i], null) as DateTime?;
				vonDateTimes.Add(datumVon);
				DateTime? datumBis = datumBisInfo.GetValue(collection[i], null) as DateTime?;
				bisDateTimes.Add(datumBis);
			}

			// Dictionary erstellen, das die beiden DateTimes der Objekte enthält, um Sortierung und Beziehung aufrecht zu erhalten
			Dictionary<DateTime?, DateTime?> datumDictionary = new Dictionary<DateTime?, DateTime?>();

			DateTime?[] vonDates = vonDateTimes.ToArray();
			DateTime?[] bisDates = bisDateTimes.ToArray();
			
			// Eine leere Liste hat keine Lücken
			if (vonDates.Length == 0) 
			{
				return true;
			}

			// Referenzen im Dictionary hinterlegen.
			for (int i = 0; i < vonDates.Length; i++) 
			{
				// Wegen der Referenz kann nichts null sein oder Dictionary knallt ... dann ist ohnehin was falsch
				if (vonDates[i] == null) 
				{
					// A null start cannot be a dictionary key, so it becomes MinValue; two items
					// without a start collide and are reported as a duplicate.
					vonDates[i] = DateTime.MinValue;
				}
				if (!datumDictionary.ContainsKey(vonDates[i])) 
				{
					datumDictionary.Add(vonDates[i], bisDates[i]);
				}
				else
				{
					// Tja, Datumswert doppeln sich
					return false;
				}
			}

			// Welche Zeilen wandern um? Sortieren.
			vonDateTimes.Sort();

			// Werte auf realistische Werte normieren.
			vonDates = vonDateTimes.ToArray();
			// The list still holds the original null, which sorts first; duplicates were rejected
			// above, so only index 0 can need mapping back to its MinValue key.
			if (vonDates[0] == null) 
			{
				vonDates[0] = DateTime.MinValue;
			}
			// Nun die jeweils zum Datum gehörenden Bis-Werte aus der Dictionary
			for (int i = 0; i < vonDates.Length; i++) 
			{
				DateTime? bisDate;
				// Pairs each sorted start with its own end date through the dictionary.
				datumDictionary.TryGetValue(vonDates[i], out bisDate);
				bisDates[i] = bisDate;
			}

			// Korrektur des von-Wertes am Periodenanfang, wenn MinValue verwendet wird
			if (vonDates[0] == DateTime.MinValue) {
				// A MinValue start counts as open again for the checks below.
				vonDates[0] = null;
			}

			// Von-Datum darf nicht größer sein als das Bis-Datum des ersten Eintrages
			if (vonDates[0] != null && bisDates[0] != null && vonDates[0] > bisDates[0]) {
				return false;
			}
			// Each later start must be exactly one day after the previous end, time of day
			// included. Example: (1 to 10) then (11 to 20) passes because 10 plus one day is 11;
			// (1 to 10) then (12 to 20) fails.
			datumBisZwischen = bisDates[0];
			// Nun die Liste entsprechend durchwandern, in dem immer das Bis-Datum zum vorhergehenden Datum+1 Tag verglichen wird 
			for (int i = 1; i < vonDates.Length; i++) 
			{
				// erste loop-Periode hat kein bis ... dann liegen Versätze vor, wenn noch weitere Zeilen folgen
				if (datumBisZwischen == null) 
				{
					// An open-ended period followed by another cannot be gap-free.
					result = false;
					break;
					}
				// Nächster Eintrag muss bei Periodenwechsel ein größeres Datum haben
				if (vonDates[i] != null && bisDates[i] != null && vonDates[i] > bisDates[i]) 
				{
					result = false;
					break;
				}
				// Nächster Eintrag muss genau einen Tag hinterher
				if (datumBisZwischen.Value.AddDays(1) != vonDates[i]) 
				{
					result = false;
					break;
				}
				datumBisZwischen = bisDates[i];
			}
			// A single item passes unless its start lies after its end.
			return result;
		}

		/// <summary>
		/// Prüft, ob zwei Perioden eine Überschneidung haben.
		/// </summary>
		/// <param name = "beginPeriod">Startzeitpunkt der ersten Periode (kann null sein)</param>
		/// <param name = "endPeriod">Endezeitpunkt der ersten Periode (kann null sein)</param>
		/// <param name = "datumVon">Startzeitpunkt der zweiten Periode (kann null sein)</param>
		/// <param name = "datumBis">Endezeitpunkt der zweiten Periode (kann null sein)</param>
		private static bool CheckPeriod(DateTime? beginPeriod, DateTime? endPeriod, DateTime? datumVon, DateTime? datumBis) 
		{
			// Kennzeichen nur für der Lesbarkeit, der Rest könnte auch in einem Schritt geprüft werden

			// der Start der ersten Periode liegt vor dem Start der zweiten Periode
			bool vorDemStartAusserhalb = false;
			// Das Ende der ersten Periode liegt vor dem Start der zweiten Periode
			bool vorDemEndeAusserhalb = false;
			// der Start der ersten Periode liegt hinter dem Ende der zweiten Periode
			bool nachDemStartAusserhalb = false;
			// Das Ende der ersten Periode liegt hinter dem Ende der zweiten Periode
			bool nachDemEndeAusserhalb = false;
			// Start der ersten Periode liegt in der zweiten Periode
			bool startLiegtInnerhalb = false;
			// Ende der ersten Periode liegt in der zweiten Periode
			bool endeLiegtInnerhalb = false;

			// Compares the first period [beginPeriod, endPeriod] with the second [datumVon,
			// datumBis], every bound inclusive and a null bound open. A null beginPeriod counts as
			// starting before a set datumVon, and a null endPeriod as ending after a set datumBis.
			if (datumVon != null) 
			{
				if (beginPeriod == null || beginPeriod < datumVon) 
				{
					vorDemStartAusserhalb = true;
				}
			}
			if (datumBis != null) 
			{
				if (endPeriod == null || endPeriod > datumBis) 
				{
					nachDemEndeAusserhalb = true;
				}
			}

			// Prüfung auf klassische Fehlersituation
			if (datumBis != null && beginPeriod != null && beginPeriod > datumBis) 
			{
				// Set when the first period starts after the second ends (here) or ends before it
				// starts (below); either one rules out an overlap.
				nachDemStartAusserhalb = true;
			}
			if (datumVon != null && endPeriod != null && endPeriod < datumVon) 
			{
				vorDemEndeAusserhalb = true;
			}
			// logische Gruppierung der Kennzeichen.
			if (!vorDemStartAusserhalb && !nachDemStartAusserhalb) 
			{
				// A second period with both dates null makes both inside flags true, so it
				// overlaps everything.
				startLiegtInnerhalb = true;
			}
			if (!vorDemEndeAusserhalb && !nachDemEndeAusserhalb) 
			{
				endeLiegtInnerhalb = true;
			}
			// The four accepted cases are: the first encloses the second, lies within it, starts
			// inside and runs past, or starts before and ends inside. Example: [5, 15] against
			// [10, 20] starts before, and 15 is neither before 10 nor after 20, so the last rule
			// returns true.
			if (vorDemStartAusserhalb && nachDemEndeAusserhalb) 
			{
				return true;
			}
			if (startLiegtInnerhalb && endeLiegtInnerhalb) 
			{
				return true;
			}
			// Touching ends count as overlap: [20, 30] against [10, 20] starts neither before 10
			// nor after 20 and ends after 20, so this rule returns true.
			if (startLiegtInnerhalb && nachDemEndeAusserhalb) 
			{
				return true;
			}
			if (vorDemStartAusserhalb && endeLiegtInnerhalb) 
			{
				return true;
			}
			// Reached when the first period lies wholly outside the second, e.g. [1, 5] against
			// [10, 20].
			return false;
		}
	}
}
