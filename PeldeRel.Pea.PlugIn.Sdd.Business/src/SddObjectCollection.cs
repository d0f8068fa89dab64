/*
 * Keeps master data records in insertion order. It creates new blank records bound to the
 * collection's business object manager, and finds the first record whose Id matches a given
 * string.
 */
using System.Collections.ObjectModel;

namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
    /// <summary>
    /// Sammlung von SddObject-Objekten
    /// </summary>
    public class SddObjectCollection : Collection<ISddObject>, ISddObjectCollection
    {
        private ISddBusinessObjectManager sddBusinessObjectManager;

        /// <summary>
        /// Construktor mit angegebenem SddBusinessObjectManager
        /// </summary>
        /// <param name="sddBusinessObjectManager"></param>
        public SddObjectCollection(ISddBusinessObjectManager sddBusinessObjectManager)
        {
            this.sddBusinessObjectManager = sddBusinessObjectManager;
        }

        /// <summary>
        /// Fügt ein neues SddBusinessObject hinzu und gibt die Instanz zurück.
        /// </summary>
        /// <returns></returns>
        public ISddObject AddNew()
        {
            // The new record starts with empty strings, false flags and default enum values, and
            // is appended at the end.
            ISddObject newSddObject = new SddObject(sddBusinessObjectManager);
            this.Add(newSddObject);
            return newSddObject;
        }

        /// <summary>
        /// Sucht ein Objekt mit der ID
        /// </summary>
        /// <param name="guid">Eine Guid</param>
        /// <returns>das Objekt</returns>
        public ISddObject FindByGuid(string guid)
        {
            // Scans the records in insertion order. With duplicate ids the earliest record wins,
            // and no match returns null. Records made by AddNew never return a null Id, so a null
            // argument never matches them.
            foreach (ISddObject item in this)
            {
                if (item.Id == guid)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Bereinigt die Daten in der Auflistung.
        /// </summary>
        public new void Clear()
        {
            // ClearItems is the same hook the base Clear calls, so every record is removed.
            this.ClearItems();
        }
    }
}
