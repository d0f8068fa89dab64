/*
 * Holds a directory of institution records that is read from and written to XML through
 * XmlSerializer. The records sit in a few polymorphic lists: institutions, bank connections,
 * rates, street assignments and counters, and the serializer fills each list by element name.
 * Typed properties such as FinListe or GemBvbListe filter one of these lists by runtime type with
 * an as-cast, caching the result in their own field the first time the filter finds anything.
 * ZusListe is rebuilt on every read by splitting each flat ZUS_FLACH row into up to five
 * house-number range records. Records arrive through the Add overloads or FromXmlString, and
 * ToXmlString writes the whole object back.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Globalization;

namespace PeldeRel.Pea.PlugIn.Sdd.Data.Inst
{
	[XmlSerializerAssembly]
	[Serializable]
	[XmlRoot("INSTITUTION", Namespace = "http://xml.torderel.de/inst/v01"), XmlType(Namespace = "http://xml.torderel.de/inst/v01")]
	public class InstitutionenBrowseData
	{
		/// <summary>
		/// Holds every institution record of any kind; InstListe exposes it to the serializer, and
		/// the typed getters and GetByInstID read from it.
		/// </summary>
		protected List<INST> liste = new List<INST>();
		/// <summary>
		/// These are cache fields for the typed views, filled on first read from liste, bvbListe,
		/// zinsListe or countListe. Being protected, they reach the serializer only through public
		/// properties.
		/// </summary>
		protected List<ARB> arbListe = new List<ARB>();
		protected List<FIN> finListe = new List<FIN>();
		protected List<OFD> ofdListe = new List<OFD>();
		protected List<GER> gerListe = new List<GER>();
		protected List<FAG> fagListe = new List<FAG>();
		protected List<BAN> banListe = new List<BAN>();
		protected List<GEM> gemListe = new List<GEM>();
		protected List<KRK> krkListe = new List<KRK>();
		protected List<LVB> lvbListe = new List<LVB>();
		protected List<IHK> ihkListe = new List<IHK>();
		protected List<BGS> bgsListe = new List<BGS>();
		protected List<BST> bstListe = new List<BST>();
		protected List<BVB> bvbListe = new List<BVB>();
		protected List<FINBVB> finbvbListe = new List<FINBVB>();
		protected List<GEMBVB> gembvbListe = new List<GEMBVB>();
		protected List<VSWBVB> vswbvbListe = new List<VSWBVB>();
		protected List<KRKBVB> krkbvbListe = new List<KRKBVB>();
		protected List<ZVKBVB> zvkbvbListe = new List<ZVKBVB>();
		protected List<BGSSSL> bgssslListe = new List<BGSSSL>();


		protected List<SVE> sveListe = new List<SVE>();
		protected List<VSW> vswListe = new List<VSW>();
		protected List<ZVK> zvkListe = new List<ZVK>();
		protected List<STA> staListe = new List<STA>();
		protected List<INA> inaListe = new List<INA>();
		protected List<FBG> fbgListe = new List<FBG>();
		protected List<KRG> krgListe = new List<KRG>();
		protected List<BAF> bafListe = new List<BAF>();
		protected List<BGN> bgnListe = new List<BGN>();
		protected List<SVN> svnListe = new List<SVN>();
		protected List<ZINS> zinsListe = new List<ZINS>();
		protected List<ASP> aspListe = new List<ASP>();
		protected List<LRG> lrgListe = new List<LRG>();
		protected List<SRF> srfListe = new List<SRF>();
		protected List<ZUO> zuoListe = new List<ZUO>();
		protected List<ZUS_FLACH> zusFlachListe = new List<ZUS_FLACH>();
		protected List<ZUS> zusListe = new List<ZUS>();

		protected List<COUNT> countListe = new List<COUNT>();
		protected List<KURZINFO> kurzinfoListe = new List<KURZINFO>();
		protected List<LOGGING> loggingListe = new List<LOGGING>();
		protected List<SETTINGS> settingsListe = new List<SETTINGS>();
		protected List<FOG> fogListe = new List<FOG>();

		#region Properties

		/// <summary>
		/// The field initializers already create empty lists and the constructor assigns fresh
		/// empty ones again, so a new object holds no null list until a setter assigns one;
		/// XmlSerializer needs this parameterless constructor to create the object before filling
		/// it.
		/// </summary>
		public InstitutionenBrowseData()
		{
			liste = new List<INST>();
			zuoListe = new List<ZUO>();
			zusListe = new List<ZUS>();
			zusFlachListe = new List<ZUS_FLACH>();
			zinsListe = new List<ZINS>();
			countListe = new List<COUNT>();
			loggingListe = new List<LOGGING>();
			settingsListe = new List<SETTINGS>();
		}

		[XmlElement("LOGGING", typeof(LOGGING))]
		public List<LOGGING> LoggingListe
		{
			get { return loggingListe; }
			set { loggingListe = value; }
		}

		[XmlElement("SETTINGS", typeof(SETTINGS))]
		public List<SETTINGS> SettingsListe
		{
			get { return settingsListe; }
			set { settingsListe = value; }
		}


		/// <summary>
		/// COUNT and KURZINFO elements both land in countListe in document order, and on output
		/// each item is written under the element name of its runtime type.
		/// </summary>
		[XmlElement("COUNT", typeof(COUNT)), XmlElement("KURZINFO", typeof(KURZINFO))]
		public List<COUNT> CountListe
		{
			get { return countListe; }
			set { countListe = value; }
		}

		/// <summary>
		/// Filled once from countListe with its KURZINFO entries and then returned as cached; while
		/// there are none, the list stays empty and the scan repeats on every read.
		/// </summary>
		public List<KURZINFO> KurzinfoListe
		{
			get
			{
				if (kurzinfoListe.Count == 0)
				{
					foreach (COUNT count in countListe)
					{
						KURZINFO info = count as KURZINFO;
						if (info != null)
							kurzinfoListe.Add(info);
					}
				}

				return kurzinfoListe;
			}
		}


		/// <summary>
		/// One list receives ZINS, LRG and SRF elements in document order; LrgListe and SrfListe
		/// split it by type.
		/// </summary>
		[XmlElement("ZINS", typeof(ZINS)), XmlElement("LRG", typeof(LRG)), XmlElement("SRF", typeof(SRF))]
		public List<ZINS> ZinsListe
		{
			get { return zinsListe; }
			set { zinsListe = value; }
		}

		/// <summary>
		/// Uses the same lazy, cached filtering as KurzinfoListe, here over zinsListe.
		/// </summary>
		public List<LRG> LrgListe
		{
			get
			{
				if (lrgListe.Count == 0)
				{
					foreach (ZINS count in zinsListe)
					{
						LRG info = count as LRG;
						if (info != null)
							lrgListe.Add(info);
					}
				}
				return lrgListe;
			}
		}

		public List<SRF> SrfListe
		{
			get
			{
				if (srfListe.Count == 0)
				{
					foreach (ZINS count in zinsListe)
					{
						SRF info = count as SRF;
						if (info != null)
							srfListe.Add(info);
					}
				}

				return srfListe;
			}
		}

		[XmlElement("ZUO", typeof(ZUO))]
		public List<ZUO> ZuoListe
		{
			get { return zuoListe; }
			set { zuoListe = value; }
		}

		/// <summary>
		/// The flat rows are what gets serialized; ZusListe is derived from them on demand.
		/// </summary>
		[XmlElement("ZUS_FLACH", typeof(ZUS_FLACH))]
		public List<ZUS_FLACH> ZusFlachListe
		{
			get { return zusFlachListe; }
			set { zusFlachListe = value; }
		}

		/// <summary>
		/// Unlike the cached views, this getter clears and refills zusListe on every read and
		/// returns the same instance. A list assigned through the setter, or items added to the
		/// returned list, are therefore replaced by the next get, and callers holding an earlier
		/// reference see its contents change.
		/// </summary>
		public List<ZUS> ZusListe
		{
			get
			{
				zusListe.Clear();
				// Each flat row carries five numbered slots with court number, court nation,
				// house-number range and marker. A slot becomes one ZUS only when its
				// HausnummerVon value is non-empty, so a row yields zero to five records, all
				// sharing the row's Strasse.
				foreach (ZUS_FLACH xzus in zusFlachListe)
				{
					//Hausnummern-bereiche aus ZUS_FLACH in ZUS-Liste schreiben
					if (!string.IsNullOrEmpty(xzus.HausnummerVon_1))
					{
						ZUS zus = new ZUS();
						zus.GerichtNummer = xzus.GerichtNummer1;
						zus.GerichtNation = xzus.GerichtNation1;
						// Example: HausnummerVon_1 "1" and HausnummerBis_1 "15" give Hausnummer "1
						// - 15"; an empty Bis still yields "1 - " because only Von is checked.
						zus.Hausnummer = string.Format("{0} - {1}", xzus.HausnummerVon_1, xzus.HausnummerBis_1);
						zus.HausnummerVon = xzus.HausnummerVon_1;
						zus.HausnummerBis = xzus.HausnummerBis_1;
						zus.Strasse = xzus.Strasse;
						zus.Hausnummermerkmal = xzus.Hausnummermerkmal_1;
						zusListe.Add(zus);
					}
					if (!string.IsNullOrEmpty(xzus.HausnummerVon_2))
					{
						ZUS zus = new ZUS();
						zus.GerichtNummer = xzus.GerichtNummer2;
						zus.GerichtNation = xzus.GerichtNation2;
						zus.Hausnummer = string.Format("{0} - {1}", xzus.HausnummerVon_2, xzus.HausnummerBis_2);
						zus.HausnummerVon = xzus.HausnummerVon_2;
						zus.HausnummerBis = xzus.HausnummerBis_2;
						zus.Strasse = xzus.Strasse;
						zus.Hausnummermerkmal = xzus.Hausnummermerkmal_2;
						zusListe.Add(zus);
					}
					if (!string.IsNullOrEmpty(xzus.HausnummerVon_3))
					{
						ZUS zus = new ZUS();
						zus.GerichtNummer = xzus.GerichtNummer3;
						zus.GerichtNation = xzus.GerichtNation3;
						zus.Hausnummer = string.Format("{0} - {1}", xzus.HausnummerVon_3, xzus.HausnummerBis_3);
						zus.HausnummerVon = xzus.HausnummerVon_3;
						zus.HausnummerBis = xzus.HausnummerBis_3;
						zus.Strasse = xzus.Strasse;
						zus.Hausnummermerkmal = xzus.Hausnummermerkmal_3;
						zusListe.Add(zus);
					}
					if (!string.IsNullOrEmpty(xzus.HausnummerVon_4))
					{
						ZUS zus = new ZUS();
						zus.GerichtNummer = xzus.GerichtNummer4;
						zus.GerichtNation = xzus.GerichtNation4;
						zus.Hausnummer = string.Format("{0} - {1}", xzus.HausnummerVon_4, xzus.HausnummerBis_4);
						zus.HausnummerVon = xzus.HausnummerVon_4;
						zus.HausnummerBis = xzus.HausnummerBis_4;
						zus.Strasse = xzus.Strasse;
						zus.Hausnummermerkmal = xzus.Hausnummermerkmal_4;
						zusListe.Add(zus);
					}
					if (!string.IsNullOrEmpty(xzus.HausnummerVon_5))
					{
						ZUS zus = new ZUS();
						zus.GerichtNummer = xzus.GerichtNummer5;
						zus.GerichtNation = xzus.GerichtNation5;
						zus.Hausnummer = string.Format("{0} - {1}", xzus.HausnummerVon_5, xzus.HausnummerBis_5);
						zus.HausnummerVon = xzus.HausnummerVon_5;
						zus.HausnummerBis = xzus.HausnummerBis_5;
						zus.Strasse = xzus.Strasse;
						zus.Hausnummermerkmal = xzus.Hausnummermerkmal_5;
						zusListe.Add(zus);
					}
				}
				return zusListe;
			}
			set { zusListe = value; }
		}


		/// <summary>
		/// Each attribute maps one element name to a type, so the serializer reads all these kinds
		/// into the single liste in document order and, on output, picks the element name from each
		/// item's runtime type. An item whose type has no mapping here cannot be serialized, so a
		/// new INST subclass needs its own line.
		/// </summary>
		[XmlElement("ARB", typeof(ARB))]
		[XmlElement("FIN", typeof(FIN))]
		[XmlElement("OFD", typeof(OFD))]
		[XmlElement("GER", typeof(GER))]
		[XmlElement("FAG", typeof(FAG))]
		[XmlElement("BAN", typeof(BAN))]
		[XmlElement("GEM", typeof(GEM))]
		[XmlElement("KRK", typeof(KRK))]
		[XmlElement("LVB", typeof(LVB))]
		[XmlElement("IHK", typeof(IHK))]
		[XmlElement("BGS", typeof(BGS))]
		[XmlElement("BST", typeof(BST))]
		[XmlElement("SVE", typeof(SVE))]
		[XmlElement("VSW", typeof(VSW))]
		[XmlElement("ZVK", typeof(ZVK))]
		[XmlElement("STA", typeof(STA))]
		[XmlElement("INA", typeof(INA))]
		[XmlElement("SVN", typeof(SVN))]
		[XmlElement("BGN", typeof(BGN))]
		[XmlElement("BAF", typeof(BAF))]
		[XmlElement("KRG", typeof(KRG))]
		[XmlElement("FOG", typeof(FOG))]
		[XmlElement("FBG", typeof(FBG))]
		[XmlElement("INST", typeof(INST))]
		public List<INST> InstListe
		{
			get { return liste; }
			set { liste = value; }
		}

		[XmlElement("ASP", typeof(ASP))]
		public List<ASP> AspListe
		{
			get { return aspListe; }
			set { aspListe = value; }
		}


		/// <summary>
		/// Built lazily: the first read that finds at least one FIN in liste copies those items, in
		/// order, into finListe, and later reads return that cache without rescanning. Records
		/// added through Add, or a list set through InstListe after that first filling read, are
		/// not reflected. The returned list is the cache itself, so changes made to it persist.
		/// </summary>
		public List<FIN> FinListe
		{
			get
			{
				if (finListe.Count == 0)
				{
					foreach (INST inst in liste)
					{
						FIN fin = inst as FIN;
						if (fin != null)
							finListe.Add(fin);
					}
				}

				return finListe;
			}
		}

		public List<FOG> FogListe
		{
			get
			{
				if (fogListe.Count == 0)
				{
					foreach (INST inst in liste)
					{
						FOG fog = inst as FOG;
						if (fog != null)
							fogListe.Add(fog);
					}
				}

				return fogListe;
			}
		}

		/// <summary>
		/// Uses the same cached filtering as FinListe, here for ARB records.
		/// </summary>
		public List<ARB> ArbListe
		{
			get
			{
				if (arbListe.Count == 0)
				{
					foreach (INST inst in liste)
					{
						ARB arb = inst as ARB;
						if (arb != null)
							arbListe.Add(arb);
					}
				}

				return arbListe;
			}
		}

		public List<IHK> IhkListe
		{
			get
			{
				if (ihkListe.Count == 0)
				{
					foreach (INST inst in liste)
					{
						IHK ihk = inst as IHK;
						if (ihk != null)
							ihkListe.Add(ihk);
					}
				}

				return ihkListe;
			}
		}

		public List<BAN> BanListe
		{
			get
			{
				if (banListe.Count == 0)
				{
					foreach (INST inst in liste)
					{
						BAN ban = inst as BAN;
						if (ban != null)
							banListe.Add(ban);
					}
				}

				return banListe;
			}
		}

		public List<OFD> OfdListe
		{
			get
			{
				if (ofdListe.Count == 0)
				{
					foreach (INST inst in liste)
					{
						OFD ofd = inst as OFD;
						if (ofd != null)
							ofdListe.Add(ofd);
					}
				}

				return ofdListe;
			}
		}

		public List<GER> GerListe
		{
			get
			{
				if (gerListe.Count == 0)
				{
					foreach (INST inst in liste)
					{
						GER ger = inst as GER;
						if (ger != null)
							gerListe.Add(ger);
					}
				}

				return gerListe;
			}
		}

		public List<FAG> FagListe
		{
			get
			{
				if (fagListe.Count == 0)
				{
					foreach (INST inst in liste)
					{
						FAG fag = inst as FAG;
						if (fag != null)
							fagListe.Add(fag);
					}
				}

				return fagListe;
			}
		}

		public List<GEM> GemListe
		{
			get
			{
				if (gemListe.Count == 0)
				{
					foreach (INST inst in liste)
					{
						GEM gem = inst as GEM;
						if (gem != null)
							gemListe.Add(gem);
					}
				}

				return gemListe;
			}
		}

		/// <summary>
		/// Follows the FinListe pattern; only the local variable name differs.
		/// </summary>
		public List<INA> InaListe
		{
			get
			{
				if (inaListe.Count == 0)
				{
					foreach (INST inst in liste)
					{
						INA item = inst as INA;
						if (item != null)
							inaListe.Add(item);
					}
				}

				return inaListe;
			}
		}

		public List<FBG> FbgListe
		{
			get
			{
				if (fbgListe.Count == 0)
				{
					foreach (INST inst in liste)
					{
						FBG item = inst as FBG;
						if (item != null)
							fbgListe.Add(item);
					}
				}

				return fbgListe;
			}
		}

		public List<KRK> KrkListe
		{
			get
			{
				if (krkListe.Count == 0)
				{
					foreach (INST inst in liste)
					{
						KRK krk = inst as KRK;
						if (krk != null)
							krkListe.Add(krk);
					}
				}

				return krkListe;
			}
		}

		public List<BGS> BgsListe
		{
			get
			{
				if (bgsListe.Count == 0)
				{
					foreach (INST inst in liste)
					{
						BGS bgs = inst as BGS;
						if (bgs != null)
							bgsListe.Add(bgs);
					}
				}

				return bgsListe;
			}
		}

		public List<SVE> SveListe
		{
			get
			{
				if (sveListe.Count == 0)
				{
					foreach (INST inst in liste)
					{
						SVE sve = inst as SVE;
						if (sve != null)
							sveListe.Add(sve);
					}
				}

				return sveListe;
			}
		}

		public List<VSW> VswListe
		{
			get
			{
				if (vswListe.Count == 0)
				{
					foreach (INST inst in liste)
					{
						VSW vsw = inst as VSW;
						if (vsw != null)
							vswListe.Add(vsw);
					}
				}

				return vswListe;
			}
		}

		public List<BST> BstListe
		{
			get
			{
				if (bstListe.Count == 0)
				{
					foreach (INST inst in liste)
					{
						BST bst = inst as BST;
						if (bst != null)
							bstListe.Add(bst);
					}
				}

				return bstListe;
			}
		}

		public List<ZVK> ZvkListe
		{
			get
			{
				if (zvkListe.Count == 0)
				{
					foreach (INST inst in liste)
					{
						ZVK zvk = inst as ZVK;
						if (zvk != null)
							zvkListe.Add(zvk);
					}
				}

				return zvkListe;
			}
		}

		public List<LVB> LvbListe
		{
			get
			{
				if (lvbListe.Count == 0)
				{
					foreach (INST inst in liste)
					{
						LVB lvb = inst as LVB;
						if (lvb != null)
							lvbListe.Add(lvb);
					}
				}

				return lvbListe;
			}
		}

		public List<STA> StaListe
		{
			get
			{
				if (staListe.Count == 0)
				{
					foreach (INST inst in liste)
					{
						STA sta = inst as STA;
						if (sta != null)
							staListe.Add(sta);
					}
				}

				return staListe;
			}
		}

		public List<BAF> BafListe
		{
			get
			{
				if (bafListe.Count == 0)
				{
					foreach (INST inst in liste)
					{
						BAF item = inst as BAF;
						if (item != null)
							bafListe.Add(item);
					}
				}

				return bafListe;
			}
		}

		public List<KRG> KrgListe
		{
			get
			{
				if (krgListe.Count == 0)
				{
					foreach (INST inst in liste)
					{
						KRG krg = inst as KRG;
						if (krg != null)
							krgListe.Add(krg);
					}
				}

				return krgListe;
			}
		}

		public List<BGN> BgnListe
		{
			get
			{
				if (bgnListe.Count == 0)
				{
					foreach (INST inst in liste)
					{
						BGN bgn = inst as BGN;
						if (bgn != null)
							bgnListe.Add(bgn);
					}
				}

				return bgnListe;
			}
		}

		public List<SVN> SvnListe
		{
			get
			{
				if (svnListe.Count == 0)
				{
					foreach (INST inst in liste)
					{
						SVN svn = inst as SVN;
						if (svn != null)
							svnListe.Add(svn);
					}
				}

				return svnListe;
			}
		}


		/// <summary>
		/// Bank connections of five kinds share this list, each read from its own element name;
		/// only these subclasses have an element mapping, and the views below split the list by
		/// runtime type.
		/// </summary>
		[XmlElement("FINBVB", typeof(FINBVB))]
		[XmlElement("GEMBVB", typeof(GEMBVB))]
		[XmlElement("VSWBVB", typeof(VSWBVB))]
		[XmlElement("KRKBVB", typeof(KRKBVB))]
		[XmlElement("ZVKBVB", typeof(ZVKBVB))]
		public List<BVB> BvbListe
		{
			get { return bvbListe; }
			set { bvbListe = value; }
		}

		[XmlElement("BGSSSL", typeof(BGSSSL))]
		public List<BGSSSL> BgsSslListe
		{
			get { return bgssslListe; }
			set { bgssslListe = value; }
		}


		/// <summary>
		/// Uses the same lazy cache as FinListe, filled from bvbListe instead of liste.
		/// </summary>
		public List<FINBVB> FinBvbListe
		{
			get
			{
				if (finbvbListe.Count == 0)
				{
					foreach (BVB item in bvbListe)
					{
						FINBVB well = item as FINBVB;
						if (well != null)
							finbvbListe.Add(well);
					}
				}

				return finbvbListe;
			}
		}

		public List<GEMBVB> GemBvbListe
		{
			get
			{
				if (gembvbListe.Count == 0)
				{
					foreach (BVB item in bvbListe)
					{
						GEMBVB well = item as GEMBVB;
						if (well != null)
							gembvbListe.Add(well);
					}
				}

				return gembvbListe;
			}
		}

		public List<VSWBVB> VswBvbListe
		{
			get
			{
				if (vswbvbListe.Count == 0)
				{
					foreach (BVB item in bvbListe)
					{
						VSWBVB well = item as VSWBVB;
						if (well != null)
							vswbvbListe.Add(well);
					}
				}

				return vswbvbListe;
			}
		}

		public List<KRKBVB> KrkBvbListe
		{
			get
			{
				if (krkbvbListe.Count == 0)
				{
					foreach (BVB item in bvbListe)
					{
						KRKBVB well = item as KRKBVB;
						if (well != null)
							krkbvbListe.Add(well);
					}
				}

				return krkbvbListe;
			}
		}

		public List<ZVKBVB> ZvkBvbListe
		{
			get
			{
				if (zvkbvbListe.Count == 0)
				{
					foreach (BVB item in bvbListe)
					{
						ZVKBVB well = item as ZVKBVB;
						if (well != null)
							zvkbvbListe.Add(well);
					}
				}

				return zvkbvbListe;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Hinzufügen eines Bankverbindung-Datensatzes mit dem Typ [FINBVB] zur Bankverbindungsliste bvbListe.
		/// </summary>
		public void Add(FINBVB value)
		{
			// The record goes into the shared bvbListe, and FinBvbListe shows it only if that view
			// had not yet been filled.
			bvbListe.Add(value);
		}

		/// <summary>
		/// Hinzufügen eines Bankverbindung-Datensatzes mit dem Typ [GEMBVB] zur Bankverbindungsliste bvbListe.
		/// </summary>
		public void Add(GEMBVB value)
		{
			bvbListe.Add(value);
		}

		/// <summary>
		/// Hinzufügen eines Datensatzes mit dem Typ [INST] zur Institutionenliste liste.
		/// </summary>
		public void Add(INST value)
		{
			// FIN, FOG and GEM values bind to their own overloads by compile-time type, but all of
			// them end up in liste exactly as here; the typed views pick them up only before their
			// first filling read.
			liste.Add(value);
		}

		/// <summary>
		/// Hinzufügen eines Institutionendatensatzes mit dem Typ [FIN] zur Institutionenliste liste.
		/// </summary>
		public void Add(FIN value)
		{
			liste.Add(value);
		}

		/// <summary>
		/// Hinzufügen eines Institutionendatensatzes mit dem Typ [FOG] zur Institutionenliste liste.
		/// </summary>
		public void Add(FOG value)
		{
			liste.Add(value);
		}

		/// <summary>
		/// Hinzufügen eines Institutionendatensatzes mit dem Typ [GEM] zur Institutionenliste liste.
		/// </summary>
		public void Add(GEM value)
		{
			liste.Add(value);
		}

		/// <summary>
		/// Searches liste in order, comparing Id by ordinal string equality, and returns the first
		/// match. It returns null when nothing matches or liste is empty; a null instId matches the
		/// first record whose Id is null.
		/// </summary>
		public INST GetByInstID(string instId)
		{
			INST instDatensatz = null;
			foreach (INST inst in liste)
			{
				if (inst.Id == instId)
				{
					instDatensatz = inst;
					break;
				}
			}
			return instDatensatz;
		}

		/// <summary>
		/// Serialisiere das Objekt zu einem XML-String.
		/// </summary>
		public string ToXmlString() {
			// A new serializer is created on each call. Because StringWriter reports UTF-16, the
			// XML declaration in the result names utf-16 whatever encoding is later used to store
			// the string.
			XmlSerializer serializer = new XmlSerializer(typeof(InstitutionenBrowseData));
			using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture)) {
				// Writes every public read/write list, each item under the element name mapped to
				// its runtime type.
				serializer.Serialize(writer, this);
				return writer.ToString();
			}
		}

		/// <summary>
		/// Deserialisiere ein XML-String zu einem Objekt.
		/// </summary>
		public static InstitutionenBrowseData FromXmlString(string xml) {
			// Throws InvalidOperationException when the text is not well-formed XML or its root is
			// not INSTITUTION in the expected namespace; a null xml makes StringReader throw
			// ArgumentNullException.
			XmlSerializer serializer = new XmlSerializer(typeof(InstitutionenBrowseData));
			using (TextReader reader = new StringReader(xml)) {
				// Lists come back in document order, and the typed cache views of the new object
				// start empty and fill on first read.
				return (InstitutionenBrowseData)serializer.Deserialize(reader);
			}
		}

		/// <summary>
		/// Reads a validity date of a record: an empty element stays empty; any other date loses its
		/// time part and is kept in the German short date pattern, the one it is read back with, so
		/// text written under one culture reads the same under another. Unparsable text throws.
		/// </summary>
		internal static string ValidityDate(string value) {
			if (string.IsNullOrEmpty(value)) {
				return value;
			}

			CultureInfo german = CultureInfo.GetCultureInfo("de-DE");
			return DateTime.Parse(value, german).ToString("d", german);
		}

		#endregion Methods
	}

	/// <summary>
	/// Id, Nr, Nation and Reihenfolge are written as XML attributes; the other properties become
	/// child elements.
	/// </summary>
	[XmlSerializerAssembly]
	[Serializable]
	[XmlType]
	public class BGSSSL
	{
		/// <summary>
		/// Browsable(false) hides these key attributes from property grids while keeping them in
		/// the XML.
		/// </summary>
		[XmlAttribute, Browsable(false)]
		public string Id { get; set; }
		[XmlAttribute, Browsable(false)]
		public string Nr { get; set; }
		[XmlAttribute, Browsable(false)]
		public string Nation { get; set; }
		/// <summary>
		/// An absent Reihenfolge attribute leaves the int at 0.
		/// </summary>
		[XmlAttribute]
		public int Reihenfolge { get; set; }

		public string Strukturschluessel { get; set; }
		public string GueltigAb { get; set; }
		public string Bezeichnung { get; set; }
		public string GueltigBis { get; set; }
	}

	/// <summary>
	/// Shared shape of all bank connection records; four subclasses add nothing, so they differ
	/// only in element name and in which typed view lists them.
	/// </summary>
	[XmlSerializerAssembly]
	[Serializable]
	[XmlType]
	public class BVB
	{
		[XmlAttribute, Browsable(false)]
		public string Id { get; set; }
		[XmlAttribute, Browsable(false)]
		public string Nr { get; set; }
		[XmlAttribute, Browsable(false)]
		public string Nation { get; set; }
		[XmlAttribute]
		public int Reihenfolge { get; set; }

		/// <summary>
		/// BankId is hidden from property grids but still serialized.
		/// </summary>
		[Browsable(false)]
		public string BankId { get; set; }
		public string BankNr { get; set; }
		public string BankNation { get; set; }
		public string BankBIC { get; set; }
		public string BankName { get; set; }
		public string Kontonummer { get; set; }
		public string IBAN { get; set; }
	}


	[XmlSerializerAssembly]
	[Serializable]
	[XmlType]
	public class FINBVB : BVB
	{
	}

	[XmlSerializerAssembly]
	[Serializable]
	[XmlType]
	public class GEMBVB : BVB
	{
	}

	[XmlSerializerAssembly]
	[Serializable]
	[XmlType]
	public class VSWBVB : BVB
	{
	}

	[XmlSerializerAssembly]
	[Serializable]
	[XmlType]
	public class KRKBVB : BVB
	{
	}

	[XmlSerializerAssembly]
	[Serializable]
	[XmlType]
	public class ZVKBVB : BVB
	{
		/// <summary>
		/// ZVK bank connections are the only kind that carries this extra element.
		/// </summary>
		[XmlElement]
		public string Kennung { get; set; }
	}

	[XmlSerializerAssembly]
	[Serializable]
	[XmlType]
	public class ASP
	{
		[XmlElement]
		public string Nummer { get; set; }
		[XmlElement]
		public string Nachname { get; set; }
		[XmlElement]
		public string Vorname { get; set; }

		/// <summary>
		/// This property is read-only, so XmlSerializer neither writes nor reads it. Example:
		/// Nachname "X" and Vorname "Y" give "X, Y"; an empty or null Vorname gives just "X" with
		/// no comma, and a null Nachname with Vorname "Y" gives ", Y".
		/// </summary>
		public string Name { get { return string.Format("{0}{1}{2}", Nachname, string.IsNullOrEmpty(Vorname) ? string.Empty : ", ", string.IsNullOrEmpty(Vorname) ? string.Empty : Vorname); } }

		[XmlElement]
		public string Titel { get; set; }
		[XmlElement]
		public string Telefon { get; set; }
		[XmlElement]
		public string Ort { get; set; }

	}

	[XmlSerializerAssembly]
	[Serializable]
	[XmlType]
	public class GEM : INST
	{
		private string gwstGueltigAb;
		private string grdstGueltigAb;

		/// <summary>
		/// The override exists only to hide Titel from property grids; get and set pass straight
		/// through to INST.
		/// </summary>
		[Browsable(false)]
		public override string Titel { get { return base.Titel; } set { base.Titel = value; } }

		[XmlElement]
		public string GewerbesteuerGueltigAb
		{
			get
			{
				return gwstGueltigAb;
			}
			set
			{
				// See InstitutionenBrowseData.ValidityDate.
				gwstGueltigAb = InstitutionenBrowseData.ValidityDate(value);
			}
		}

		[XmlElement]
		public string GewerbesteuerSatz { get; set; }

		[XmlElement]
		public string GrundsteuerGueltigAb
		{
			get
			{
				return grdstGueltigAb;
			}
			set
			{
				// See InstitutionenBrowseData.ValidityDate.
				grdstGueltigAb = InstitutionenBrowseData.ValidityDate(value);
			}
		}

		/// <summary>
		/// Rates stay as strings with no parsing or validation, so any text passes through
		/// unchanged.
		/// </summary>
		[XmlElement]
		public string GrundsteuerSatzA { get; set; }

		[XmlElement]
		public string GrundsteuerSatzB { get; set; }
	}
}
