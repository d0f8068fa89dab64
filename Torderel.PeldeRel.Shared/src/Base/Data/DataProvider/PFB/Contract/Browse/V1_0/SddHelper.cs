/*
 * Reflection and XML-serialization helpers that the data-object classes call into. GetCollection
 * finds a keyed collection in three steps: the caller's own dictionary, then the Parent chain,
 * and, at a parentless root, a single sweep over its direct sub-objects that a thread-static flag
 * guards. Copy moves writable, non-XmlIgnore properties between two existing object graphs. Clone
 * and SerializeObject round-trip through XmlSerializer, using a per-thread serializer cache keyed
 * by type name. ParentChain writes a dotted path from an object up to its root, and UnravelChain
 * walks such a path back down. GetValue, GetValues, Consistent and CheckPeriod read date-range
 * properties by name to pick entries valid at a date or in a period, and to detect gaps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
using System.Reflection;

using System.Xml.Serialization;
using System.IO;
using System.Text;
using System.Xml;

namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.PFB.Contract.Browse.V1_0
{
    /// <summary>
    /// All members are static. The two ThreadStatic fields give each thread its own root-sweep flag
    /// and its own serializer cache. The cache has no initializer, so it is null on every thread
    /// until Clone or SerializeObject first creates it.
    /// </summary>
    public class SddHelper
    {
        /// <summary>
        /// The location for "RootNavigation"
        /// </summary>
        [ThreadStatic]
        private static bool rootAlreadyNavigated;

        /// <summary>
        /// cache for XmlSerializern
        /// </summary>
        [ThreadStatic]
        private static Dictionary<string, XmlSerializer> serializerCache;

        /// <summary>
        /// Holt die Sammlung mit den gegebenen Schlüssel. Existiert diese Sammlung nicht, wird sie ggf. über das Parent-Navigation ermittelt
        /// </summary>
        public static IList GetCollection(IDataObject source, Dictionary<string, IList> collectionDictionary, string key)
        {
            // Lookup order is the own dictionary, then the parent, then (at the root only) the
            // direct sub-objects. The first non-null result ends the search, and null means the
            // key was found nowhere.
            IList result = null;

            //Versuche vorhandene Collection herauszufinden.
            if (collectionDictionary.ContainsKey(key))
            {
                result = collectionDictionary[key];
            }

            //Keine Collection? Navigiere über Parent
            if ((result == null) && (source.Parent != null) && (source != source.Parent))
            {
                // The lookup climbs to the parent unless the parent is the root and a root sweep
                // is already running on this thread. Without that guard, a sub-object queried by
                // the sweep would ask the root again and start another sweep, recursing without
                // end. The source != Parent check stops an object that is registered as its own
                // parent from calling itself.
                if ((source.Parent.Parent != null) || ((source.Parent.Parent == null) && (!rootAlreadyNavigated)))
                {
                    // For the collection types in this document, the parent's GetCollection calls
                    // back into this method with the parent's own dictionary. Each call therefore
                    // moves up one level until the key is found or the root is reached.
                    result = source.Parent.GetCollection(key);
                }
            }

            //Suche über "Root-Object"-Reverence
            if ((source.Parent == null) &&
                (!rootAlreadyNavigated) &&
                (source.GetType().GetInterface("System.Collections.IList") == null) &&
                (result == null))
            {
                //Traversing kann nur einmal angestoßen werden
                rootAlreadyNavigated = true;

                //Finde heraus, welche Unterobjekte über GetCollection verfügen
                foreach (PropertyInfo propertyInfo in source.GetType().GetProperties())
                {
                    // The root sweep runs only for a parentless, non-list object with no result
                    // yet. It sets the flag first, so it cannot start twice on one thread. A
                    // property is a candidate when its declared type, not the runtime type of its
                    // value, has a GetCollection method.
                    MethodInfo methodInfo = propertyInfo.PropertyType.GetMethod("GetCollection");

                    if (methodInfo != null)
                    {
                        // Null values are skipped, and so are values that are lists, so only
                        // single sub-objects are asked.
                        object subject = propertyInfo.GetValue(source, null);

                        if (subject != null)
                        {

                            //Versuche die Sammlung zu ermitteln
                            if (!(subject is IList))
                            {
                                object[] parameters = new object[] { key };

                                // The sub-object checks its own dictionary. Because its parent is
                                // the root and the flag is set, it neither climbs back nor sweeps,
                                // so the search reaches only one level below the root. The first
                                // non-null answer wins, in the order reflection returns the
                                // properties.
                                result = (IList)methodInfo.Invoke(subject, parameters);
                                if (result != null)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }

                //Der Schalter wird wieder auf false gesetzt
                rootAlreadyNavigated = false;
            }


            // This returns null when no level had the key, so callers must handle a null list.
            return result;

        }

        /// <summary>
        /// Kopiert Properties aus dem Source-Objekt in das Target-Objekt
        /// </summary>
        /// <remarks>Achtung: n:m-Beziehungen werden nach Möglichkeit aufgelöst und zwar per Referenz !</remarks>
        public static void Copy(object source, object target)
        {
            //Keiner darf null sein
            if ((source != null) && (target != null))
            {

                //Über alle öffentlichen, beschreibbaren Properties iterieren
                foreach (PropertyInfo propertyInfo in source.GetType().GetProperties())
                {
                    //Nur schreibbare Properties. Ignorierende-Properties, also die für die Übertragung nicht relevant sind, auslassen (z.B. Parent)
                    if (propertyInfo.CanWrite && (propertyInfo.GetCustomAttributes(typeof(XmlIgnoreAttribute), false).Length == 0))
                    {
                        //Handelt es sich bei dem Properie um eine IList ?
                        if (propertyInfo.PropertyType.GetInterface("IList") != null)
                        {
                            //Zu kopierendes Object ermitteln
                            object subject = propertyInfo.GetValue(source, null);
                            // Each PropertyInfo comes from the source's runtime type and is also
                            // used to read and write the target, so the target must expose the
                            // same properties. For a list property, the target's existing list is
                            // kept and refilled. If either side's list is null, that property is
                            // left as it is.
                            if (subject != null)
                            {
                                IList thisIList = subject as IList;
                                IList thatIList = propertyInfo.GetValue(target, null) as IList;

                                if ((thisIList != null) && (thatIList != null))
                                {

                                    // The list is cleared and then filled with the source's items
                                    // themselves, not copies. With source items A and B and a
                                    // target list holding C, the target afterwards holds the same
                                    // A and B instances, so n:m references end up shared.
                                    thatIList.Clear();
                                    //this-IList löschen, DataObject in that-IList einfügen, Navigation Property in that-IList setzen
                                    foreach (object item in thisIList)
                                    {
                                        thatIList.Add(item);
                                    }
                                }
                            }
                        }
                        else //Handelt es sich um eine Objekt, welches nicht IList implementiert ? 
                            if (propertyInfo.PropertyType.GetInterface("IDataObject") != null)
                            {
                                //Zu kopierendes Object ermitteln
                                object subject = propertyInfo.GetValue(source, null);
                                // For a property declared as an IDataObject type, the non-null
                                // source value is merged into the object the target already holds,
                                // so the target's instance is kept. If the target holds null
                                // there, the recursive call does nothing.
                                if (subject != null)
                                {
                                    Copy(subject, propertyInfo.GetValue(target, null));
                                }
                                else
                                    //Darf das Object mittels XmlIgnore auf null gesetzt werden ?
                                    if (propertyInfo.GetCustomAttributes(typeof(XmlIgnoreAttribute), false).Length == 0)
                                    {
                                        // A null source value clears the target's property.
                                        propertyInfo.SetValue(target, null, null);
                                    }
                            }
                            else //alles andere
                            {
                                //Zu kopierendes Object ermitteln
                                object subject = propertyInfo.GetValue(source, null);
                                // The declared type is neither a list nor an IDataObject (for
                                // example object), so the runtime value decides. An IDataObject
                                // value is merged into the target's current value, as above.
                                if ((subject != null) && (subject.GetType().GetInterface("IDataObject") != null))
                                {
                                    SddHelper.Copy(subject, propertyInfo.GetValue(target, null));
                                }
                                else
                                {
                                    // Everything else, including null and value types, is assigned
                                    // directly, so reference-typed values end up shared between
                                    // source and target.
                                    propertyInfo.SetValue(target, subject, null);
                                }
                            }
                    }
                }
            }

        }

        /// <summary>
        /// Erzeugt eine Kopie der übergebenen Instanz
        /// </summary>
        public static object Clone(object cloneObject)
        {
            //Serializer-Cache einrichten            
            if (serializerCache == null)
                serializerCache = new Dictionary<string, XmlSerializer>();

            //MoneMemory-Stream vorbereiten
            MemoryStream memoryStream = new MemoryStream();

            //ObjektName ermitteln
            StringBuilder keyValue = new StringBuilder();
            // The cache key is the runtime type's full name. A null cloneObject throws here. Clone
            // and SerializeObject share this per-thread cache, so each thread creates at most one
            // serializer per type name.
            keyValue.AppendFormat("{0}", cloneObject.GetType().ToString());
            string cloneObjectName = keyValue.ToString();

            //hole XmlSerializer aus dem cache oder erstelle ihn neu
            XmlSerializer xmlSerializer = null;
            if (!serializerCache.TryGetValue(keyValue.ToString(), out xmlSerializer))
            {
                xmlSerializer = new XmlSerializer(cloneObject.GetType());
                serializerCache[cloneObjectName] = xmlSerializer;
            }

            //Serialisieren in XML
            xmlSerializer.Serialize(memoryStream, cloneObject);
            // The stream is rewound so deserialization reads the XML just written from its start.
            memoryStream.Seek(0, SeekOrigin.Begin);

            //Deserialisieren in Objekt-Instanz            
            XmlTextReader xmlTextReader = new XmlTextReader(memoryStream);
            // The result is a new, deep copy limited to what XmlSerializer writes and reads.
            // Members marked XmlIgnore, such as the Parent properties, are not taken from the
            // original.
            System.Object cloned = xmlSerializer.Deserialize(xmlTextReader);

            xmlTextReader.Close();

            return cloned; //eigentliches clonen
        }



        /// <summary>
        /// Serialisiert das übergebene Objekt und liefert einen Inhalt als XmlElement mit Namen alternativeNme
        /// </summary>    
        public static XmlElement SerializeObject(object value, string alternativeName, string targetNamespace)
        {
            //Serializer-Cache einrichten            
            if (serializerCache == null)
                serializerCache = new Dictionary<string, XmlSerializer>();

            //MoneMemory-Stream vorbereiten
            MemoryStream memoryStream = new MemoryStream();

            //ObjektName ermitteln
            StringBuilder keyValue = new StringBuilder();
            // This uses the same per-thread cache and key as Clone; a null value throws here.
            keyValue.AppendFormat("{0}", value.GetType().ToString());
            string cloneObjectName = keyValue.ToString();

            //hole XmlSerializer aus dem cache oder erstelle ihn neu
            XmlSerializer xmlSerializer = null;
            if (!serializerCache.TryGetValue(keyValue.ToString(), out xmlSerializer))
            {
                xmlSerializer = new XmlSerializer(value.GetType());
                serializerCache[cloneObjectName] = xmlSerializer;
            }
            //Serialisieren in XML
            xmlSerializer.Serialize(memoryStream, value);
            memoryStream.Seek(0, SeekOrigin.Begin);
            XmlDocument tmpDoc = new XmlDocument();

            // The serialized root element carries the type's own XML name plus namespace
            // declarations as attributes.
            tmpDoc.Load(memoryStream);
            // The replacement element is created in the temporary document and receives copies of
            // the root's attributes and child nodes, so only its name and namespace differ. For
            // example, a root Territory with attribute a and child X becomes an element named by
            // alternativeName in targetNamespace, with the same a and X. The children keep their
            // own namespaces.
            XmlElement newElement = tmpDoc.CreateElement(alternativeName, targetNamespace);
            foreach (XmlAttribute xNode in tmpDoc.DocumentElement.Attributes)
            {
                newElement.Attributes.Append((XmlAttribute)xNode.Clone());
            }
            foreach (XmlNode node in tmpDoc.DocumentElement.ChildNodes)
            {
                newElement.AppendChild(node.Clone());
            }
            // The element belongs to the temporary document, so a caller adding it to another
            // XmlDocument has to import it there first.
            return newElement;
        }

        /// <summary>
        /// Liefert den Navigation-Pfad für die gegebene DataObject-Instanz
        /// </summary>
        public static void ParentChain(ref string chain, object value)
        {
            // value must implement IDataObject, or the cast throws. Both variables start at the
            // direct parent: prevDataObject keeps it for the list match below, while curDataObject
            // may skip past a collection to its owner. A null parent ends the recursion and leaves
            // chain as built so far.
            IDataObject curDataObject = ((IDataObject)value).Parent;
            IDataObject prevDataObject = ((IDataObject)value).Parent;

            if (curDataObject != null)
            {
                // When the parent derives from a list type (as TerritoryCollection derives from
                // BindingList), the search moves on to the collection's owner, where the
                // navigation property holding that collection is declared.
                if (curDataObject.GetType().BaseType.GetInterface("IList") != null)
                {
                    curDataObject = curDataObject.Parent;
                    if (curDataObject == null)
                    {
                        return;
                    }
                }

                //Welches "Navigation-Property" verweist auf das aktuelle Objekt
                foreach (PropertyInfo propertyInfo in curDataObject.GetType().GetProperties())
                {
                    //Xml-Ignorierende-Properties, also die für die Clientkommunikation nicht relevant sind, auslassen (z.B. Parent)
                    if (propertyInfo.GetCustomAttributes(typeof(XmlIgnoreAttribute), false).Length == 0)
                    {
                        //Navigationsproperties haben immer die einfache 0:1-Beziehung (keine BaseTypes-Eigenschaft)
                        //oder den Container 1:n-Beziehung (mit BaseTypes-Eigenschaft, dann mit "ChildTypes"-Eigenschaft)
                        if (propertyInfo.PropertyType.BaseType != null)
                        {

                            //Bei den einfachen 0:1-Beziehungen genügt der einfache Vergleich aus Type  und referenziertem Objekt
                            if ((propertyInfo.PropertyType.BaseType.GetInterface("IList") == null) && (propertyInfo.PropertyType == value.GetType()))
                            {
                                // This is a single reference: the property's declared type equals
                                // value's runtime type, and the property holds this very instance
                                // (reference comparison). Its name is prepended. For example,
                                // property Kontakt with chain Name gives Kontakt.Name, and with an
                                // empty chain just Kontakt.
                                if (propertyInfo.GetValue(curDataObject, null) == value)
                                {
                                    chain = chain.Length > 0 ? propertyInfo.Name + "." + chain : propertyInfo.Name;
                                    break;
                                }
                            }

                            //Hier kommt es wieder massiv auf den Xml-Namen an. Der Index wird mit \<number\> notiert
                            else if ((propertyInfo.PropertyType.BaseType.GetInterface("IList") != null) &&
                                (propertyInfo.PropertyType == prevDataObject.GetType()))
                            {
                                // This is a collection reference: the property's type equals the
                                // direct parent collection's type. Each XmlArrayItem attribute
                                // prepends its element name, with the item's ID (or else
                                // KommunikationID) in brackets. The property name is prepended
                                // after that. For example, property Territories with item name
                                // Territory and an ID gives Territories.Territory[id] in front of
                                // the existing chain. An attribute naming another item type is
                                // skipped.
                                foreach (object attributeItem in
                                    propertyInfo.GetCustomAttributes(typeof(XmlArrayItemAttribute), false))
                                {

                                    XmlArrayItemAttribute xmlChildTypes = attributeItem as XmlArrayItemAttribute;
                                    if ((xmlChildTypes.Type != null) && (xmlChildTypes.Type != value.GetType()))
                                    {
                                        continue;
                                    }
                                    string childName = xmlChildTypes.ElementName;

                                    if ((value is IDataObject) && (((IDataObject)value).Parent.GetType() == propertyInfo.PropertyType))
                                    {
                                        //Bei FunctionGroups hießen die Keyproperties so komisch
                                        PropertyInfo idInfo = value.GetType().GetProperty("ID");
                                        if (idInfo == null) idInfo = value.GetType().GetProperty("KommunikationID");

                                        if (idInfo != null)
                                        {
                                            object id = idInfo.GetValue(value, null);
                                            // The ID is formatted with its ToString. For a Guid
                                            // that is the 36-character hyphenated form that
                                            // GetObject parses back.
                                            childName = string.Format("{0}[{1}]", childName, id);
                                        }
                                    }

                                    chain = chain.Length > 0 ? childName + "." + chain : childName;

                                }

                                chain = chain.Length > 0 ? propertyInfo.Name + "." + chain : propertyInfo.Name;
                                break;
                            }
                        }
                        //normaler Element Typ
                        else if (propertyInfo.GetCustomAttributes(typeof(XmlElementAttribute), false).Length != 0)
                        {
                            // Properties whose type has no base type, meaning interface or object
                            // types, are matched through their XmlElement attributes. An attribute
                            // whose Type equals value's runtime type, on a property holding this
                            // instance, prepends its element name.
                            foreach (object attributeItem in
                                    propertyInfo.GetCustomAttributes(typeof(XmlElementAttribute), false))
                            {
                                XmlElementAttribute xmlChildTypes = attributeItem as XmlElementAttribute;
                                if (xmlChildTypes.Type == value.GetType() && propertyInfo.GetValue(curDataObject, null) == value)
                                {
                                    chain = chain.Length > 0 ? xmlChildTypes.ElementName + "." + chain : xmlChildTypes.ElementName;
                                    break;
                                }
                            }

                        }
                    }
                }

                // The walk repeats from the owner (after any collection was skipped), so the path
                // grows to the left by one level per call until an object without a parent is
                // reached.
                ParentChain(ref chain, curDataObject);
            }
        }

        /// <summary>
        /// Resolves chainedobjects[index] on dataObject and recurses for the rest of the path. A
        /// segment containing [*] is a wildcard over list elements. A segment with [ selects an
        /// element by Guid, and any other segment is read as a property. The result is null if
        /// dataObject is null, if a step finds nothing, or if the value reached is not an
        /// IDataObject.
        /// </summary>
        private static object GetObject(object dataObject, string[] chainedobjects, int index)
        {
            if (dataObject != null)
            {
                string chainObjectname = chainedobjects[index];

                object curObject = null;

                if (chainObjectname.Contains("[*]"))
                {
                    // The wildcard applies to dataObject itself, which must derive from a list
                    // type; otherwise the result is null.
                    if (dataObject.GetType().BaseType.GetInterface("IList") == null)
                    {
                        return null;
                    }

                    // The next segment is tried on each element in order, and the first non-null
                    // result is returned. A wildcard as the last segment, or no matching element,
                    // yields null.
                    if ((chainedobjects.Length - 1) > index)
                    {
                        index++;
                        foreach (object item in (IList)dataObject)
                        {
                            curObject = GetObject(item, chainedobjects, index);
                            if (curObject != null)
                            {
                                return curObject;
                            }
                        }
                    }

                }
                else
                    if (chainObjectname.Contains("["))
                    {
                        //Key ist zunächst eine Guid fix
                        Guid key = new Guid(chainObjectname.Substring(chainObjectname.IndexOf('[') + 1, 36));
                        // The 36 characters after the first [ are parsed as a Guid, the form
                        // ParentChain writes. The text before the bracket is ignored, and a
                        // shorter or non-Guid key throws.
                        object[] parameters = new object[] { key };

                        // GetByID is preferred and GetByKommunikationID is the fallback. If
                        // dataObject has neither method, m is null and the Invoke call throws
                        // NullReferenceException.
                        MethodInfo m = dataObject.GetType().GetMethod("GetByID");
                        if (m == null)
                        {
                            m = dataObject.GetType().GetMethod("GetByKommunikationID");
                        }

                        curObject = m.Invoke(dataObject, parameters);
                    }
                    else
                    {
                        // Plain segments are property names; an unknown name throws because
                        // GetProperty returns null.
                        curObject = dataObject.GetType().GetProperty(chainObjectname).GetValue(dataObject, null);
                    }

                // Only IDataObject values are returned or followed further, so a path ending at a
                // string, number or date yields null.
                if (curObject is IDataObject)
                {
                    if ((chainedobjects.Length - 1) > index)
                    {
                        index++;
                        return GetObject(curObject, chainedobjects, index);
                    }
                    else
                    {
                        return curObject;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Die verkettete Navigation (in der Form von ObjektName. - also die Properties, nicht die Typenbezeichnungen) wird verarbeitet
        /// </summary>
        public static object UnravelChain(string chain, object dataObject)
        {
            //Verkettete Property-Namen zerlegen (also sowas wie Mitarbeiter.PersonKontaktPerson."Std.KontaktPersonInternerKlartext")
            string[] chainedobjects = chain.Split(new char[] { '.' });

            // Splitting on dots means no segment can itself contain a dot. For example,
            // A.B[guid].C gives A, B[guid] and C, resolved from dataObject in that order.
            object curObject = GetObject(dataObject, chainedobjects, 0);

            return curObject;
        }

        /// <summary>
        /// Liefert den Wert des "Property-Wert"-Properties des ersten Objekts in der Collection, das zum angeforderten Datum gültig ist
        /// </summary>
        public static object GetValue(IList collection, DateTime? requestedDate, string propertyNameVon, string propertyNameBis, string propertyNameWert)
        {
            // Items are checked in list order, and the first whose range contains requestedDate
            // wins. An item lacking either date property is skipped.
            foreach (object item in collection)
            {
                PropertyInfo vonInfo = item.GetType().GetProperty(propertyNameVon);
                PropertyInfo bisInfo = item.GetType().GetProperty(propertyNameBis);

                if ((vonInfo != null) && (bisInfo != null))
                {
                    // A null or non-DateTime value becomes null and counts as an open bound.
                    DateTime? datumVon = vonInfo.GetValue(item, null) as DateTime?;
                    DateTime? datumBis = bisInfo.GetValue(item, null) as DateTime?;

                    // Both bounds are inclusive, so a range from 01.01 to 31.01 matches 31.01.
                    // With requestedDate null the lifted comparisons are false, so only an item
                    // with both bounds null matches.
                    if ((datumVon == null) || ((datumVon <= requestedDate)))
                    {
                        if ((datumBis == null) || (datumBis >= requestedDate))
                        {
                            PropertyInfo wertInfo = item.GetType().GetProperty(propertyNameWert);
                            if (wertInfo != null)
                            {
                                return wertInfo.GetValue(item, null);
                            }
                            // A matching item without the value property ends the search with
                            // null; later items are not considered.
                            break;
                        }
                    }
                }

            }

            return null;
        }

        /// <summary>
        /// Liefert alle Werte der Collection in dem angeforderten GültigkeitsZeitraum
        /// </summary>
        public static IList<object> GetValues(IList collection, DateTime? beginPeriod, DateTime? endPeriod, string propertyNameVon, string propertyNameBis, string propertyNameWert)
        {
            // Collects the value of every item whose range overlaps the period according to
            // CheckPeriod, in list order. The list is empty, never null, when nothing matches.
            // Unlike GetValue, an item without the value property is skipped and the scan goes on.
            IList<object> result = new List<object>();



            foreach (object item in collection)
            {
                PropertyInfo vonInfo = item.GetType().GetProperty(propertyNameVon);
                PropertyInfo bisInfo = item.GetType().GetProperty(propertyNameBis);

                if ((vonInfo != null) && (bisInfo != null))
                {
                    DateTime? datumVon = vonInfo.GetValue(item, null) as DateTime?;
                    DateTime? datumBis = bisInfo.GetValue(item, null) as DateTime?;

                    if (CheckPeriod(beginPeriod, endPeriod, datumVon, datumBis))
                    {
                        PropertyInfo wertInfo = item.GetType().GetProperty(propertyNameWert);
                        if (wertInfo != null)
                        {
                            result.Add(wertInfo.GetValue(item, null));
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gibt an, ob die Sammlung kontinuierlich (also ohne Zeitlücken) ist.
        /// </summary>
        public static bool Consistent(IList collection, string propertyNameVon, string propertyNameBis)
        {
            // The result is true when the ranges, sorted by start, have no duplicate start, no
            // start after its end, and no open end before the last range, and each start lies
            // exactly one day after the previous end. Both property names must exist on every
            // item, or the reflection calls throw. An empty collection is consistent.
            bool result = true;

            DateTime? prevDateTimeBis = new DateTime?(DateTime.MinValue);
            DateTime?[] keys = null;
            DateTime?[] values = null;
            var tempKeyList = new List<DateTime?>();
            var tempValueList = new List<DateTime?>();

            for (int i = 0; i < collection.Count; i++) //es MUSS ein Array sein(die IList lässt sich hier nicht sortieren)
            {
                PropertyInfo vonInfo = collection[i].GetType().GetProperty(propertyNameVon);
                PropertyInfo bisInfo = collection[i].GetType().GetProperty(propertyNameBis);

                DateTime? datumVon = vonInfo.GetValue(collection[i], null) as DateTime?;
                tempKeyList.Add(datumVon);

                DateTime? datumBis = bisInfo.GetValue(collection[i], null) as DateTime?;
                tempValueList.Add(datumBis);
            }

            var tempList = new Dictionary<DateTime?, DateTime?>();

            keys = tempKeyList.ToArray();
            values = tempValueList.ToArray();

            for (int i = 0; i < keys.Length; i++)
            {
                // A null start is stored under DateTime.MinValue so it can serve as a dictionary
                // key. A null start and an explicit MinValue start, like any two equal starts,
                // count as duplicates and make the result false.
                if(!keys[i].HasValue)
                {
                    keys[i] = new DateTime?(DateTime.MinValue);
                }
                if(!tempList.ContainsKey(keys[i]))
                {
                    tempList.Add(keys[i], values[i]);
                }
                else
                {
                    result = false;
                    return result;
                }
            }

            // tempKeyList still holds the raw starts, and sorting places a null first. At most one
            // null can be present, because a second would already have failed as a duplicate.
            tempKeyList.Sort();
            keys = tempKeyList.ToArray();

            if (keys.Length == 0)
            {
                return result;
            }

            // This maps the null start back to the MinValue key used in the dictionary.
            if (!keys[0].HasValue)
            {
                keys[0] = new DateTime?(DateTime.MinValue);
            }

            for (int i = 0; i < keys.Length; i++)
            {
                // The ends are reordered to match the sorted starts.
                tempList.TryGetValue(keys[i], out values[i]);
            }

            // without least lower bound null is a valid value f.e. in an language entity
            if(keys[0] == new DateTime?(DateTime.MinValue))
            {
                // A MinValue start becomes null again, so it acts as an open lower bound:
                // comparisons with null are false.
                keys[0] = null;
            }

            // end is before beginning
            if (keys[0] > values[0])
            {
                // The first range starts after it ends.
                result = false;
                return result;
            }
            else
            {
                // The first range's end is the value the next start must follow.
                prevDateTimeBis = values[0];
            }

            for(int i = 1; i < keys.Length; i++)
            {
                // An open end before the last range means the later ranges overlap it.
                if (prevDateTimeBis == null)
                {
                    result = false;
                    break;
                }

                // end is before beginning
                if (keys[i] > values[i])
                {                
                    result = false;
                    break;
                }

                // The next start must equal the previous end plus exactly one day, time of day
                // included. An end of 31.01 followed by a start of 01.02 passes, while a start of
                // 03.02 (a gap) or 15.01 (an overlap) fails. A single range only needs its start
                // not to be after its end.
                if ((prevDateTimeBis.HasValue) && (prevDateTimeBis.Value.AddDays(1) != keys[i]))
                {
                    result = false;
                    break;
                }
                else
                {
                    prevDateTimeBis = values[i]; //beim nächsten Durchlauf wird geprüft, ob End Letztem[i] == Beginn[i+1]; 
                }
            }

            return result;
        }

        /// <summary>
        /// Überprüft, ob sich die gegebene Zeitperiode beginPeriod und endPeriod mit dem Zeitraum datumVon und datumBis überschneidet.
        /// Beispiel:
        /// datumVon alt 05.02.2006, datumBis alt 12.03.2006, gegeben beginPeriod 15.02.2006 und endPeriod 04.03.2006 -> true
        /// </summary>        
        public static bool CheckPeriod(DateTime? beginPeriod, DateTime? endPeriod, DateTime? datumVon, DateTime? datumBis)
        {
            // The flags describe where the period's bounds lie against the item's range from
            // datumVon to datumBis. A null period bound is unbounded, and a null item bound leaves
            // the flags that depend on it false.
            bool begLowerNull = false;
            bool begHigherPeriod = false;
            bool beginInPeriod = false;
            bool endHigherNull = false;
            bool endLowerPeriod = false;
            bool endInPeriod = false;

            //Beginn period liegt vor alt-Beginn
            if (datumVon != null)
            {
                if ((beginPeriod == null) || (beginPeriod < datumVon))
                {
                    // The period starts before the item, or has no start, while the item has a
                    // start.
                    begLowerNull = true;
                }
            }

            //Ende period liegt nach alt-Ende
            if (datumBis != null)
            {
                if ((endPeriod == null) || (endPeriod > datumBis))
                {
                    // The period ends after the item, or has no end, while the item has an end.
                    endHigherNull = true;
                }
            }

            //Alt-Ende liegt vor Beginn Period
            if ((datumBis != null) && (beginPeriod != null))
            {
                if (beginPeriod > datumBis)
                {
                    // The period starts after the item has ended.
                    begHigherPeriod = true;
                }
            }

            //Ende Period liegt vor alt-Beginn
            if ((datumVon != null) && (endPeriod != null))
            {
                if (endPeriod < datumVon)
                {

                    // The period ends before the item starts.
                    endLowerPeriod = true;
                }
            }

            if ((!begLowerNull) && (!begHigherPeriod))
            {
                // The period's start lies inside the item's range, bounds inclusive.
                beginInPeriod = true;//Beginn period liegt im Alt-Intervall
            }

            if ((!endLowerPeriod) && (!endHigherNull))
            {
                // The period's end lies inside the item's range, bounds inclusive.
                endInPeriod = true;//Ende period liegt im Alt-Intervall
            }

            //cover bedeutet period ist größer oder gleich gros in periods
            if (begLowerNull)
                if (endHigherNull)
                {
                    return true;//period covered datumVon und datumBis
                }

            if (beginInPeriod)
                if (endInPeriod)
                {
                    return true;//period liegt in datumVon und datumBis
                }
            if (beginInPeriod)
                if (endHigherNull)
                {
                    // The four true cases together mean that the two inclusive ranges share at
                    // least one instant. For item 01.03 to 31.03, period 31.03 to 15.04 starts
                    // inside and ends later, so it returns true here. Period 01.04 to 15.04 starts
                    // after the item ends, so it fails every case.
                    return true;
                }
            if (begLowerNull)
                if (endInPeriod)
                {
                    return true;
                }


            // An item with both bounds null never reaches this point, since beginInPeriod and
            // endInPeriod are then both true.
            return false;
        }

    }
}
