/*
 * Supplies the change notification, the per-object list registry and the parent reference that the
 * generated BrowseEmployeeDetail properties use; a list lookup that misses here goes to
 * SddHelper.GetCollection, which may search this object's ancestors and, from the root, its
 * children.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Employee
{
    using System.Collections;
    using System.ComponentModel;
    using System.Collections.Generic;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    
	public partial class BrowseEmployeeDetail : IDataObject, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        
        private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
        private IDataObject _parent;
        		
        /// <remarks/>
		public virtual IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
		}

        /// <remarks/>
        public virtual void AddCollection(string key, IList collection) {
            // Only the first list registered under a key is kept; a later one with the same key is
            // ignored.
            if (!this.collectionDictionary.ContainsKey(key))
                this.collectionDictionary.Add(key, collection);
        }

        /// <remarks/>
        public virtual void NotifyPropertyChanged(string info) {
            // Without subscribers a change raises nothing.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
        }
    }
}
