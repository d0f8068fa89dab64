namespace PeldeRel.Pea.PlugIn.Sdd.Data.Employee
{
    using System.Xml.Serialization;
    
    /// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.0.3306.26423")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/EoEmployee/v01", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Employee.BrowseEmployeeDetail")]
	[System.ComponentModel.TypeDescriptionProvider(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
	public partial class BrowseEmployeeDetail : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject
    {
        private System.Guid untIDField;
        private uint unternehmensnummerField;
        private string unternehmenField;
        private System.Guid niedIDField;
        private uint niederlassungsnummerField;
        private string niederlassungField;
        private string sachgebietKurzField;
        private string sachgebietField;

		/// <remarks/>
        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore()]
		public bool UntIDSpecified { 
			get {
				return this.UntID != System.Guid.Empty;
			} 
			set {
                //do nothing
			}
		}
		
		/// <remarks/>
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.TEXT, ShortHandExpression="GUID", DeId="2358", Description="Global Unique Identifier Datenbank")]
        [Torderel.Framework.Dataelements.DataelementAttribute((short)2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Employee")]
        public System.Guid UntID {
            get {
                return this.untIDField;
            }
            set {
                if ((value != this.UntID)) {
                    this.untIDField = value;
                    this.NotifyPropertyChanged("UntID");
                }
                this.UntIDSpecified = true;
            }
        }
		/// <remarks/>
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.TEXT, ShortHandExpression="IDNR", DeId="243", Description="Identifizierung Nummer 09")]
		[Torderel.Framework.Dataelements.DataelementAttribute((short)243, "PeldeRel.Pea.PlugIn.Sdd.Data.Employee")]
		[System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public uint Unternehmensnummer {
            get {
                return this.unternehmensnummerField;
            }
            set {
                if ((value != this.Unternehmensnummer)) {
                    this.unternehmensnummerField = value;
                    this.NotifyPropertyChanged("Unternehmensnummer");
                }
            }
        }
		/// <remarks/>
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.TEXT, ShortHandExpression="BEZ30", DeId="459", Description="Bezeichnung 030")]
		[Torderel.Framework.Dataelements.DataelementAttribute((short)459, "PeldeRel.Pea.PlugIn.Sdd.Data.Employee")]
		[System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Unternehmen {
            get {
                return this.unternehmenField;
            }
            set {
                if ((value != this.Unternehmen)) {
                    this.unternehmenField = value;
                    this.NotifyPropertyChanged("Unternehmen");
                }
            }
        }
		/// <remarks/>
        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore()]
		public bool NiedIDSpecified { 
			get {
				return this.NiedID != System.Guid.Empty;
			} 
			set {
                //do nothing
			}
		}
		
		/// <remarks/>
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.TEXT, ShortHandExpression="GUID", DeId="2358", Description="Global Unique Identifier Datenbank")]
        [Torderel.Framework.Dataelements.DataelementAttribute((short)2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Employee")]
        public System.Guid NiedID {
            get {
                return this.niedIDField;
            }
            set {
                if ((value != this.NiedID)) {
                    this.niedIDField = value;
                    this.NotifyPropertyChanged("NiedID");
                }
                this.NiedIDSpecified = true;
            }
        }
		/// <remarks/>
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.TEXT, ShortHandExpression="IDNR", DeId="243", Description="Identifizierung Nummer 09")]
		[Torderel.Framework.Dataelements.DataelementAttribute((short)243, "PeldeRel.Pea.PlugIn.Sdd.Data.Employee")]
		[System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public uint Niederlassungsnummer {
            get {
                return this.niederlassungsnummerField;
            }
            set {
                if ((value != this.Niederlassungsnummer)) {
                    this.niederlassungsnummerField = value;
                    this.NotifyPropertyChanged("Niederlassungsnummer");
                }
            }
        }
		/// <remarks/>
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.TEXT, ShortHandExpression="BEZ30", DeId="459", Description="Bezeichnung 030")]
		[Torderel.Framework.Dataelements.DataelementAttribute((short)459, "PeldeRel.Pea.PlugIn.Sdd.Data.Employee")]
		[System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Niederlassung {
            get {
                return this.niederlassungField;
            }
            set {
                if ((value != this.Niederlassung)) {
                    this.niederlassungField = value;
                    this.NotifyPropertyChanged("Niederlassung");
                }
            }
        }
		/// <remarks/>
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.TEXT, ShortHandExpression="BEZ30", DeId="459", Description="Bezeichnung 030")]
		[Torderel.Framework.Dataelements.DataelementAttribute((short)459, "PeldeRel.Pea.PlugIn.Sdd.Data.Employee")]
		[System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string SachgebietKurz {
            get {
                return this.sachgebietKurzField;
            }
            set {
                if ((value != this.SachgebietKurz)) {
                    this.sachgebietKurzField = value;
                    this.NotifyPropertyChanged("SachgebietKurz");
                }
            }
        }
		/// <remarks/>
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(Style=Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.TEXT, ShortHandExpression="BEZ30", DeId="459", Description="Bezeichnung 030")]
		[Torderel.Framework.Dataelements.DataelementAttribute((short)459, "PeldeRel.Pea.PlugIn.Sdd.Data.Employee")]
		[System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string Sachgebiet {
            get {
                return this.sachgebietField;
            }
            set {
                if ((value != this.Sachgebiet)) {
                    this.sachgebietField = value;
                    this.NotifyPropertyChanged("Sachgebiet");
                }
            }
        }
		
		/// <summary>
		/// Referenz auf das direkt übergeordnete Objekt
		/// Für oberstes Objekt der Hierarchie return null
		/// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
    }
}
