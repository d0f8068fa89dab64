using System.CodeDom.Compiler;

namespace Torderel.PeldeRel.DocTrayPlugIn.Dataelements
{
	/// <summary>
	/// Dataelement 00002 Nati Nationalität Staatsangehörigkeit, Nation (Constant value)
	/// </summary>
	[GeneratedCode("Datelements Generator", "")]
	public sealed class DEConst00002NatiNationiso
	{
		/// <summary>
		/// Ägypten
		/// </summary>
		public const string AEgypten000 = "EG";

		/// <summary>
		/// Äquatorialguinea
		/// </summary>
		public const string AEquatorialguinea005 = "GQ";

		/// <summary>
		/// Äthiopien
		/// </summary>
		public const string AEthiopien006 = "ET";

		/// <summary>
		/// Afghanistan
		/// </summary>
		public const string Afghanistan = "AF";

		/// <summary>
		/// Albanien
		/// </summary>
		public const string Albanien = "AL";

		/// <summary>
		/// Algerien
		/// </summary>
		public const string Algerien = "DZ";

		/// <summary>
		/// Amerikanische Jungferninseln
		/// </summary>
		public const string AmerikanischeJungferninseln001 = "VI";

		/// <summary>
		/// Amerikanisch-Ozeanien
		/// </summary>
		public const string AmerikanischOzeanien002 = "UM";

		/// <summary>
		/// Amerikanisch-Samoa
		/// </summary>
		public const string AmerikanischSamoa003 = "AS";

		/// <summary>
		/// Andorra
		/// </summary>
		public const string Andorra = "AD";

		/// <summary>
		/// Angola
		/// </summary>
		public const string Angola = "AO";

		/// <summary>
		/// Anguilla
		/// </summary>
		public const string Anguilla = "AI";

		/// <summary>
		/// Antarktis
		/// </summary>
		public const string Antarktis = "AQ";

		/// <summary>
		/// Antigua und Barbuda
		/// </summary>
		public const string AntiguaUndBarbuda004 = "AG";

		/// <summary>
		/// Argentinien
		/// </summary>
		public const string Argentinien = "AR";

		/// <summary>
		/// Armenien
		/// </summary>
		public const string Armenien = "AM";

		/// <summary>
		/// Aruba
		/// </summary>
		public const string Aruba = "AW";

		/// <summary>
		/// Aserbaidschan
		/// </summary>
		public const string Aserbaidschan = "AZ";

		/// <summary>
		/// Australien
		/// </summary>
		public const string Australien = "AU";

		/// <summary>
		/// Bahamas
		/// </summary>
		public const string Bahamas = "BS";

		/// <summary>
		/// Bahrain
		/// </summary>
		public const string Bahrain = "BH";

		/// <summary>
		/// Bangladesch
		/// </summary>
		public const string Bangladesch = "BD";

		/// <summary>
		/// Barbados
		/// </summary>
		public const string Barbados = "BB";

		/// <summary>
		/// Belarus
		/// </summary>
		public const string Belarus = "BY";

		/// <summary>
		/// Belgien
		/// </summary>
		public const string Belgien = "BE";

		/// <summary>
		/// Belize
		/// </summary>
		public const string Belize = "BZ";

		/// <summary>
		/// Benin
		/// </summary>
		public const string Benin = "BJ";

		/// <summary>
		/// Bermuda
		/// </summary>
		public const string Bermuda = "BM";

		/// <summary>
		/// Bhutan
		/// </summary>
		public const string Bhutan = "BT";

		/// <summary>
		/// Bolivien
		/// </summary>
		public const string Bolivien = "BO";

		/// <summary>
		/// Bosnien und Herzegowina
		/// </summary>
		public const string BosnienUndHerzegowina007 = "BA";

		/// <summary>
		/// Botsuana
		/// </summary>
		public const string Botsuana = "BW";

		/// <summary>
		/// Bouvetinseln
		/// </summary>
		public const string Bouvetinseln = "BV";

		/// <summary>
		/// Brasilien
		/// </summary>
		public const string Brasilien = "BR";

		/// <summary>
		/// Britische Jungferninseln
		/// </summary>
		public const string BritischeJungferninseln008 = "VG";

		/// <summary>
		/// Britisches Territorium im Indischen Ozean
		/// </summary>
		public const string BritischesTerritoriumImIndischenOzean009 = "IO";

		/// <summary>
		/// Brunei Darussalam
		/// </summary>
		public const string BruneiDarussalam010 = "BN";

		/// <summary>
		/// Bulgarien
		/// </summary>
		public const string Bulgarien = "BG";

		/// <summary>
		/// Burkina Faso
		/// </summary>
		public const string BurkinaFaso011 = "BF";

		/// <summary>
		/// Burundi
		/// </summary>
		public const string Burundi = "BI";

		/// <summary>
		/// Chile
		/// </summary>
		public const string Chile = "CL";

		/// <summary>
		/// China
		/// </summary>
		public const string China = "CN";

		/// <summary>
		/// Cookinseln
		/// </summary>
		public const string Cookinseln = "CK";

		/// <summary>
		/// Costa Rica
		/// </summary>
		public const string CostaRica012 = "CR";

		/// <summary>
		/// Côte d'Ivoire
		/// </summary>
		public const string CoteDIvoire013 = "CI";

		/// <summary>
		/// Dänemark
		/// </summary>
		public const string Daenemark014 = "DK";

		/// <summary>
		/// Deutschland
		/// </summary>
		public const string Deutschland = "DE";

		/// <summary>
		/// Dominica
		/// </summary>
		public const string Dominica = "DM";

		/// <summary>
		/// Dominikanische Republik
		/// </summary>
		public const string DominikanischeRepublik015 = "DO";

		/// <summary>
		/// Dschibuti
		/// </summary>
		public const string Dschibuti = "DJ";

		/// <summary>
		/// Ecuador
		/// </summary>
		public const string Ecuador = "EC";

		/// <summary>
		/// El Salvador
		/// </summary>
		public const string ElSalvador016 = "SV";

		/// <summary>
		/// Eritrea
		/// </summary>
		public const string Eritrea = "ER";

		/// <summary>
		/// Estland
		/// </summary>
		public const string Estland = "EE";

		/// <summary>
		/// Färöer
		/// </summary>
		public const string Faeroeer017 = "FO";

		/// <summary>
		/// Falklandinseln
		/// </summary>
		public const string Falklandinseln = "FK";

		/// <summary>
		/// Fidschi
		/// </summary>
		public const string Fidschi = "FJ";

		/// <summary>
		/// Finnland
		/// </summary>
		public const string Finnland = "FI";

		/// <summary>
		/// Frankreich
		/// </summary>
		public const string Frankreich = "FR";

		/// <summary>
		/// Französische Süd- und Antarktisgebiete
		/// </summary>
		public const string FranzoesischeSuedUndAntarktisgebiete018 = "TF";

		/// <summary>
		/// Französisch Guayana
		/// </summary>
		public const string FranzoesischGuayana019 = "GF";

		/// <summary>
		/// Französisch-Polynesien
		/// </summary>
		public const string FranzoesischPolynesien020 = "PF";

		/// <summary>
		/// Gabun
		/// </summary>
		public const string Gabun = "GA";

		/// <summary>
		/// Gambia
		/// </summary>
		public const string Gambia = "GM";

		/// <summary>
		/// Georgien
		/// </summary>
		public const string Georgien = "GE";

		/// <summary>
		/// Ghana
		/// </summary>
		public const string Ghana = "GH";

		/// <summary>
		/// Gibraltar
		/// </summary>
		public const string Gibraltar = "GI";

		/// <summary>
		/// Grenada
		/// </summary>
		public const string Grenada = "GD";

		/// <summary>
		/// Griechenland
		/// </summary>
		public const string Griechenland = "GR";

		/// <summary>
		/// Grönland
		/// </summary>
		public const string Groenland021 = "GL";

		/// <summary>
		/// Großbritannien
		/// </summary>
		public const string GroSSbritannien = "GB";

		/// <summary>
		/// Guadeloupe
		/// </summary>
		public const string Guadeloupe = "GP";

		/// <summary>
		/// Guam
		/// </summary>
		public const string Guam = "GU";

		/// <summary>
		/// Guatemala
		/// </summary>
		public const string Guatemala = "GT";

		/// <summary>
		/// Guinea
		/// </summary>
		public const string Guinea = "GN";

		/// <summary>
		/// Guinea-Bissau
		/// </summary>
		public const string GuineaBissau022 = "GW";

		/// <summary>
		/// Guyana
		/// </summary>
		public const string Guyana = "GY";

		/// <summary>
		/// Haiti
		/// </summary>
		public const string Haiti = "HT";

		/// <summary>
		/// Heard und McDonaldinseln
		/// </summary>
		public const string HeardUndMcDonaldinseln023 = "HM";

		/// <summary>
		/// Honduras
		/// </summary>
		public const string Honduras = "HN";

		/// <summary>
		/// Hongkong
		/// </summary>
		public const string Hongkong = "HK";

		/// <summary>
		/// Identifier
		/// </summary>
		public const int Id = 2;

		/// <summary>
		/// Indien
		/// </summary>
		public const string Indien = "IN";

		/// <summary>
		/// Indonesien
		/// </summary>
		public const string Indonesien = "ID";

		/// <summary>
		/// Irak
		/// </summary>
		public const string Irak = "IQ";

		/// <summary>
		/// Iran
		/// </summary>
		public const string Iran = "IR";

		/// <summary>
		/// Irland
		/// </summary>
		public const string Irland = "IE";

		/// <summary>
		/// Island
		/// </summary>
		public const string Island = "IS";

		/// <summary>
		/// Israel
		/// </summary>
		public const string Israel = "IL";

		/// <summary>
		/// Italien
		/// </summary>
		public const string Italien = "IT";

		/// <summary>
		/// Jamaika
		/// </summary>
		public const string Jamaika = "JM";

		/// <summary>
		/// Japan
		/// </summary>
		public const string Japan = "JP";

		/// <summary>
		/// Jemen
		/// </summary>
		public const string Jemen = "YE";

		/// <summary>
		/// Jordanien
		/// </summary>
		public const string Jordanien = "JO";

		/// <summary>
		/// Jugoslawien
		/// </summary>
		public const string Jugoslawien = "YU";

		/// <summary>
		/// Kaimaninseln
		/// </summary>
		public const string Kaimaninseln = "KY";

		/// <summary>
		/// Kambodscha
		/// </summary>
		public const string Kambodscha = "KH";

		/// <summary>
		/// Kamerun
		/// </summary>
		public const string Kamerun = "CM";

		/// <summary>
		/// Kanada
		/// </summary>
		public const string Kanada = "CA";

		/// <summary>
		/// Kap Verde
		/// </summary>
		public const string KapVerde024 = "CV";

		/// <summary>
		/// Kasachstan
		/// </summary>
		public const string Kasachstan = "KZ";

		/// <summary>
		/// Katar
		/// </summary>
		public const string Katar = "QA";

		/// <summary>
		/// Kenia
		/// </summary>
		public const string Kenia = "KE";

		/// <summary>
		/// Kirgisistan
		/// </summary>
		public const string Kirgisistan = "KG";

		/// <summary>
		/// Kiribati
		/// </summary>
		public const string Kiribati = "KI";

		/// <summary>
		/// Kokosinseln
		/// </summary>
		public const string Kokosinseln = "CC";

		/// <summary>
		/// Kolumbien
		/// </summary>
		public const string Kolumbien = "CO";

		/// <summary>
		/// Komoren
		/// </summary>
		public const string Komoren = "KM";

		/// <summary>
		/// Kongo
		/// </summary>
		public const string Kongo = "CG";

		/// <summary>
		/// Kongo, Demokratische Republik
		/// </summary>
		public const string KongoDemokratischeRepublik025 = "CD";

		/// <summary>
		/// Korea, Demokratische Volksrepublik
		/// </summary>
		public const string KoreaDemokratischeVolksrepublik026 = "KP";

		/// <summary>
		/// Korea, Republik
		/// </summary>
		public const string KoreaRepublik027 = "KR";

		/// <summary>
		/// Kroatien
		/// </summary>
		public const string Kroatien = "HR";

		/// <summary>
		/// Kuba
		/// </summary>
		public const string Kuba = "CU";

		/// <summary>
		/// Kuwait
		/// </summary>
		public const string Kuwait = "KW";

		/// <summary>
		/// Laos, Demokratische Volksrepublik
		/// </summary>
		public const string LaosDemokratischeVolksrepublik028 = "LA";

		/// <summary>
		/// Lesotho
		/// </summary>
		public const string Lesotho = "LS";

		/// <summary>
		/// Lettland
		/// </summary>
		public const string Lettland = "LV";

		/// <summary>
		/// Libanon
		/// </summary>
		public const string Libanon = "LB";

		/// <summary>
		/// Liberia
		/// </summary>
		public const string Liberia = "LR";

		/// <summary>
		/// Libysch-Arabische Dschamahirija
		/// </summary>
		public const string LibyschArabischeDschamahirija029 = "LY";

		/// <summary>
		/// Liechtenstein
		/// </summary>
		public const string Liechtenstein = "LI";

		/// <summary>
		/// Litauen
		/// </summary>
		public const string Litauen = "LT";

		/// <summary>
		/// Luxemburg
		/// </summary>
		public const string Luxemburg = "LU";

		/// <summary>
		/// Macau
		/// </summary>
		public const string Macau = "MO";

		/// <summary>
		/// Madagaskar
		/// </summary>
		public const string Madagaskar = "MG";

		/// <summary>
		/// Malawi
		/// </summary>
		public const string Malawi = "MW";

		/// <summary>
		/// Malaysia
		/// </summary>
		public const string Malaysia = "MY";

		/// <summary>
		/// Malediven
		/// </summary>
		public const string Malediven = "MV";

		/// <summary>
		/// Mali
		/// </summary>
		public const string Mali = "ML";

		/// <summary>
		/// Malta
		/// </summary>
		public const string Malta = "MT";

		/// <summary>
		/// Marokko
		/// </summary>
		public const string Marokko = "MA";

		/// <summary>
		/// Marshallinseln
		/// </summary>
		public const string Marshallinseln = "MH";

		/// <summary>
		/// Martinique
		/// </summary>
		public const string Martinique = "MQ";

		/// <summary>
		/// Mauretanien
		/// </summary>
		public const string Mauretanien = "MR";

		/// <summary>
		/// Mauritius
		/// </summary>
		public const string Mauritius = "MU";

		/// <summary>
		/// Mayotte
		/// </summary>
		public const string Mayotte = "YT";

		/// <summary>
		/// Mazedonien
		/// </summary>
		public const string Mazedonien = "MK";

		/// <summary>
		/// Mexiko
		/// </summary>
		public const string Mexiko = "MX";

		/// <summary>
		/// Mikronesien, Förderierte Staaten von
		/// </summary>
		public const string MikronesienFoederierteStaatenVon030 = "FM";

		/// <summary>
		/// Moldawien
		/// </summary>
		public const string Moldawien = "MD";

		/// <summary>
		/// Monaco
		/// </summary>
		public const string Monaco = "MC";

		/// <summary>
		/// Mongolei
		/// </summary>
		public const string Mongolei = "MN";

		/// <summary>
		/// Montenegro
		/// </summary>
		public const string Montenegro = "ME";

		/// <summary>
		/// Montserrat
		/// </summary>
		public const string Montserrat = "MS";

		/// <summary>
		/// Mosambik
		/// </summary>
		public const string Mosambik = "MZ";

		/// <summary>
		/// Myanmar
		/// </summary>
		public const string Myanmar = "MM";

		/// <summary>
		/// Namibia
		/// </summary>
		public const string Namibia = "NA";

		/// <summary>
		/// Nauru
		/// </summary>
		public const string Nauru = "NR";

		/// <summary>
		/// Nepal
		/// </summary>
		public const string Nepal = "NP";

		/// <summary>
		/// Neukaledonien
		/// </summary>
		public const string Neukaledonien = "NC";

		/// <summary>
		/// Neuseeland
		/// </summary>
		public const string Neuseeland = "NZ";

		/// <summary>
		/// Nicaragua
		/// </summary>
		public const string Nicaragua = "NI";

		/// <summary>
		/// Niederländische Antillen
		/// </summary>
		public const string NiederlaendischeAntillen031 = "AN";

		/// <summary>
		/// Niederlande
		/// </summary>
		public const string Niederlande = "NL";

		/// <summary>
		/// Niger
		/// </summary>
		public const string Niger = "NE";

		/// <summary>
		/// Nigeria
		/// </summary>
		public const string Nigeria = "NG";

		/// <summary>
		/// Niue
		/// </summary>
		public const string Niue = "NU";

		/// <summary>
		/// Nördliche Marianen
		/// </summary>
		public const string NoerdlicheMarianen032 = "MP";

		/// <summary>
		/// Norfolkinsel
		/// </summary>
		public const string Norfolkinsel = "NF";

		/// <summary>
		/// Norwegen
		/// </summary>
		public const string Norwegen = "NO";

		/// <summary>
		/// Österreich
		/// </summary>
		public const string OEsterreich033 = "AT";

		/// <summary>
		/// Oman
		/// </summary>
		public const string Oman = "OM";

		/// <summary>
		/// Pakistan
		/// </summary>
		public const string Pakistan = "PK";

		/// <summary>
		/// Palästinensische Gebiete
		/// </summary>
		public const string PalaestinensischeGebiete034 = "PS";

		/// <summary>
		/// Palau
		/// </summary>
		public const string Palau = "PW";

		/// <summary>
		/// Panama
		/// </summary>
		public const string Panama = "PA";

		/// <summary>
		/// Papua-Neuguinea
		/// </summary>
		public const string PapuaNeuguinea035 = "PG";

		/// <summary>
		/// Paraguay
		/// </summary>
		public const string Paraguay = "PY";

		/// <summary>
		/// Peru
		/// </summary>
		public const string Peru = "PE";

		/// <summary>
		/// Philippinen
		/// </summary>
		public const string Philippinen = "PH";

		/// <summary>
		/// Pitcairninseln
		/// </summary>
		public const string Pitcairninseln = "PN";

		/// <summary>
		/// Polen
		/// </summary>
		public const string Polen = "PL";

		/// <summary>
		/// Portugal
		/// </summary>
		public const string Portugal = "PT";

		/// <summary>
		/// Puerto Rico
		/// </summary>
		public const string PuertoRico036 = "PR";

		/// <summary>
		/// Réunion
		/// </summary>
		public const string Réunion = "RE";

		/// <summary>
		/// Ruanda
		/// </summary>
		public const string Ruanda = "RW";

		/// <summary>
		/// Rumänien
		/// </summary>
		public const string Rumaenien037 = "RO";

		/// <summary>
		/// Russland
		/// </summary>
		public const string Russland = "RU";

		/// <summary>
		/// Salomonen
		/// </summary>
		public const string Salomonen = "SB";

		/// <summary>
		/// Sambia
		/// </summary>
		public const string Sambia = "ZM";

		/// <summary>
		/// Samoa
		/// </summary>
		public const string Samoa = "WS";

		/// <summary>
		/// San Marino
		/// </summary>
		public const string SanMarino038 = "SM";

		/// <summary>
		/// São Tomé und Principe
		/// </summary>
		public const string SaoToméUndPrincipe039 = "ST";

		/// <summary>
		/// Saudi-Arabien
		/// </summary>
		public const string SaudiArabien040 = "SA";

		/// <summary>
		/// Schweden
		/// </summary>
		public const string Schweden = "SE";

		/// <summary>
		/// Schweiz
		/// </summary>
		public const string Schweiz = "CH";

		/// <summary>
		/// Senegal
		/// </summary>
		public const string Senegal = "SN";

		/// <summary>
		/// Serbien und Kosovo
		/// </summary>
		public const string SerbienUndKosovo041 = "RS";

		/// <summary>
		/// Serbien und Montenegro
		/// </summary>
		public const string SerbienUndMontenegro042 = "CS";

		/// <summary>
		/// Seychellen
		/// </summary>
		public const string Seychellen = "SC";

		/// <summary>
		/// Sierra Leone
		/// </summary>
		public const string SierraLeone043 = "SL";

		/// <summary>
		/// Simbabwe
		/// </summary>
		public const string Simbabwe = "ZW";

		/// <summary>
		/// Singapur
		/// </summary>
		public const string Singapur = "SG";

		/// <summary>
		/// Slowakei
		/// </summary>
		public const string Slowakei = "SK";

		/// <summary>
		/// Slowenien
		/// </summary>
		public const string Slowenien = "SI";

		/// <summary>
		/// Somalia
		/// </summary>
		public const string Somalia = "SO";

		/// <summary>
		/// Spanien
		/// </summary>
		public const string Spanien = "ES";

		/// <summary>
		/// Sri Lanka
		/// </summary>
		public const string SriLanka044 = "LK";

		/// <summary>
		/// St. Helena
		/// </summary>
		public const string StHelena045 = "SH";

		/// <summary>
		/// St. Kitts und Nevis
		/// </summary>
		public const string StKittsUndNevis046 = "KN";

		/// <summary>
		/// St. Lucia
		/// </summary>
		public const string StLucia047 = "LC";

		/// <summary>
		/// St. Pierre und Miquelon
		/// </summary>
		public const string StPierreUndMiquelon048 = "PM";

		/// <summary>
		/// St. Vincent und die Grenadinen
		/// </summary>
		public const string StVincentUndDieGrenadinen049 = "VC";

		/// <summary>
		/// Sudan
		/// </summary>
		public const string Sudan = "SD";

		/// <summary>
		/// Südafrika
		/// </summary>
		public const string Suedafrika050 = "ZA";

		/// <summary>
		/// Südgeorgien und die Südlichen Sandwichinseln
		/// </summary>
		public const string SuedgeorgienUndDieSuedlichenSandwichinseln051 = "GS";

		/// <summary>
		/// Suriname
		/// </summary>
		public const string Suriname = "SR";

		/// <summary>
		/// Svalbard und Jan Mayen
		/// </summary>
		public const string SvalbardUndJanMayen052 = "SJ";

		/// <summary>
		/// Swasiland
		/// </summary>
		public const string Swasiland = "SZ";

		/// <summary>
		/// Syrien, Arabische Republik
		/// </summary>
		public const string SyrienArabischeRepublik053 = "SY";

		/// <summary>
		/// Tadschikistan
		/// </summary>
		public const string Tadschikistan = "TJ";

		/// <summary>
		/// Taiwan
		/// </summary>
		public const string Taiwan = "TW";

		/// <summary>
		/// Tansania, Vereinigte Republik
		/// </summary>
		public const string TansaniaVereinigteRepublik054 = "TZ";

		/// <summary>
		/// Thailand
		/// </summary>
		public const string Thailand = "TH";

		/// <summary>
		/// Timor-Leste
		/// </summary>
		public const string TimorLeste055 = "TL";

		/// <summary>
		/// Togo
		/// </summary>
		public const string Togo = "TG";

		/// <summary>
		/// Tokelau
		/// </summary>
		public const string Tokelau = "TK";

		/// <summary>
		/// Tonga
		/// </summary>
		public const string Tonga = "TO";

		/// <summary>
		/// Trinidad und Tobago
		/// </summary>
		public const string TrinidadUndTobago056 = "TT";

		/// <summary>
		/// Tschad
		/// </summary>
		public const string Tschad = "TD";

		/// <summary>
		/// Tschechische Republik
		/// </summary>
		public const string TschechischeRepublik057 = "CZ";

		/// <summary>
		/// Türkei
		/// </summary>
		public const string Tuerkei058 = "TR";

		/// <summary>
		/// Tunesien
		/// </summary>
		public const string Tunesien = "TN";

		/// <summary>
		/// Turkmenistan
		/// </summary>
		public const string Turkmenistan = "TM";

		/// <summary>
		/// Turks- und Caicosinseln
		/// </summary>
		public const string TurksUndCaicosinseln059 = "TC";

		/// <summary>
		/// Tuvalu
		/// </summary>
		public const string Tuvalu = "TV";

		/// <summary>
		/// Uganda
		/// </summary>
		public const string Uganda = "UG";

		/// <summary>
		/// Ukraine
		/// </summary>
		public const string Ukraine = "UA";

		/// <summary>
		/// Ungarn
		/// </summary>
		public const string Ungarn = "HU";

		/// <summary>
		/// Uruguay
		/// </summary>
		public const string Uruguay = "UY";

		/// <summary>
		/// Usbekistan
		/// </summary>
		public const string Usbekistan = "UZ";

		/// <summary>
		/// Vanuatu
		/// </summary>
		public const string Vanuatu = "VU";

		/// <summary>
		/// Vatikanstadt
		/// </summary>
		public const string Vatikanstadt = "VA";

		/// <summary>
		/// Venezuela
		/// </summary>
		public const string Venezuela = "VE";

		/// <summary>
		/// Vereinigte Arabische Emirate
		/// </summary>
		public const string VereinigteArabischeEmirate060 = "AE";

		/// <summary>
		/// Vereinigte Staaten von Amerika
		/// </summary>
		public const string VereinigteStaatenVonAmerika061 = "US";

		/// <summary>
		/// Vietnam
		/// </summary>
		public const string Vietnam = "VN";

		/// <summary>
		/// Wallis und Futuna
		/// </summary>
		public const string WallisUndFutuna062 = "WF";

		/// <summary>
		/// Weihnachtsinsel
		/// </summary>
		public const string Weihnachtsinsel = "CX";

		/// <summary>
		/// Westsahara
		/// </summary>
		public const string Westsahara = "EH";

		/// <summary>
		/// Zentralafrikanische Republik
		/// </summary>
		public const string ZentralafrikanischeRepublik063 = "CF";

		/// <summary>
		/// Zypern
		/// </summary>
		public const string Zypern = "CY";
	}
}
