#pragma warning disable 1591

namespace Quickfax {
	public class Resource {
		
		public Resource() {
		}
		
		/// <summary>
		/// The private constructor blocks instances: this nested class only groups constants, and
		/// it defines none.
		/// </summary>
		public class Attribute {
			
			private Attribute() {
			}
		}
		
		/// <summary>
		/// Each ID has the form 0xPPTTEEEE: package 0x7f, then a type byte (0x02 here for
		/// drawables), then the entry index. Icon is 0x7f02001c = 2130837532, i.e. drawable entry
		/// 28. Since these are const, their values are copied into referencing code at compile
		/// time, so a changed value only takes effect where that code is recompiled.
		/// </summary>
		public class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int AboutBkg_320 = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int AboutBkg_960 = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int AboutCell_320 = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int AboutCell_960 = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int ArrowGray_960 = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int borderlessEdit_320 = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int borderlessEdit_640 = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int borderlessEdit_960 = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int BtnInvia_320 = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int BtnInvia_960 = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int BtnRubrica_960 = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int ContactIconWhite_320 = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int fine_320 = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int fine_960 = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int freccia = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int generic_edittext = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int IcoAbout_320 = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int IcoAbout_960 = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int IcoAboutSettings_320 = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int IcoAboutSettings_960 = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int IcoAccountGrey_320 = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int IcoAccountGrey_960 = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int IcoFirmaGrey_320 = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int IcoFirmaGrey_960 = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int IcoHelpGrey_320 = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int IcoHelpGrey_960 = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int IcoLimitiUtilizzoGrey_320 = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int IcoLimitiUtilizzoGrey_960 = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int Icon = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int IcoRecentiGrey_320 = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int IcoRecentiGrey_960 = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int IcoStatistic_320 = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int IcoSuoniGrey_320 = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int iOsPattern = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int opzioni_320 = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int opzioni_960 = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int quickfax_ico57px = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int RecentCellBkg320 = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int RecentsCellBkg_960 = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int riga_testo = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int RoundedEditText_320 = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int RoundedEditText_640 = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int RoundedEditText_960 = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int SettingsCell = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int SettingsCell_960 = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int TabBar_960 = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int TabBarFax_320 = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int TabBarFax_320_sel = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int TabBarFax_960 = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int TabBarFax_960_sel = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int TabBarRecenti_320 = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int TabBarRecenti_320_sel = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int TabBarRecenti_960 = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int TabBarRecenti_960_sel = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int TabBarSettings_320 = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int TabBarSettings_320_sel = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int TabBarSettings_960 = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int TabBarSettings_960_sel = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int TabBarTexture = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int TabBarTexture2 = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int TabBarTexture_960 = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int TxtCellBkg_320 = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int TxtCellBkg_960 = 2130837566;
			
			/// <summary>
			/// Private so the drawable group is never instantiated; only its constants are used.
			/// </summary>
			private Drawable() {
			}
		}
		
		/// <summary>
		/// View IDs, type byte 0x05. Names are case-sensitive, so Lista_recenti and lista_recenti,
		/// or button_login, BUTTON_LOGIN and login_button, are distinct IDs that refer to different
		/// views. The entries are not sorted by value; the later ones run on from 0x7f05003b to
		/// 0x7f050053.
		/// </summary>
		public class Id {
			
			// aapt resource value: 0x7f050029
			public const int FaxMessage = 2131034153;
			
			// aapt resource value: 0x7f050028
			public const int FaxSubject = 2131034152;
			
			// aapt resource value: 0x7f050026
			public const int FaxTO = 2131034150;
			
			// aapt resource value: 0x7f050014
			public const int FileName = 2131034132;
			
			// aapt resource value: 0x7f050013
			public const int Icona_file = 2131034131;
			
			// aapt resource value: 0x7f05002d
			public const int ListFax = 2131034157;
			
			// aapt resource value: 0x7f05000f
			public const int Lista_file = 2131034127;
			
			// aapt resource value: 0x7f05000c
			public const int Lista_recenti = 2131034124;
			
			// aapt resource value: 0x7f050024
			public const int barra_alto = 2131034148;
			
			// aapt resource value: 0x7f050025
			public const int bt_contacts = 2131034149;
			
			// aapt resource value: 0x7f05002c
			public const int bt_file_scelto = 2131034156;
			
			// aapt resource value: 0x7f050027
			public const int bt_invia = 2131034151;
			
			// aapt resource value: 0x7f050037
			public const int button_about = 2131034167;
			
			// aapt resource value: 0x7f050033
			public const int button_account = 2131034163;
			
			// aapt resource value: 0x7f050011
			public const int button_close_filebrowser = 2131034129;
			
			// aapt resource value: 0x7f05002e
			public const int button_container = 2131034158;
			
			// aapt resource value: 0x7f050035
			public const int button_fax_recenti = 2131034165;
			
			// aapt resource value: 0x7f050015
			public const int button_fine = 2131034133;
			
			// aapt resource value: 0x7f050034
			public const int button_firma = 2131034164;
			
			// aapt resource value: 0x7f050036
			public const int button_limiti_utilizzo = 2131034166;
			
			// aapt resource value: 0x7f050020
			public const int button_login = 2131034144;
			
			// aapt resource value: 0x7f050023
			public const int button_logout = 2131034147;
			
			// aapt resource value: 0x7f050001
			public const int button_opzioni = 2131034113;
			
			// aapt resource value: 0x7f050038
			public const int button_recenti = 2131034168;
			
			// aapt resource value: 0x7f050009
			public const int button_report = 2131034121;
			
			// aapt resource value: 0x7f050010
			public const int button_select_file = 2131034128;
			
			// aapt resource value: 0x7f05000a
			public const int button_semplice = 2131034122;
			
			// aapt resource value: 0x7f05000b
			public const int button_settings = 2131034123;
			
			// aapt resource value: 0x7f050032
			public const int data_spedizione = 2131034162;
			
			// aapt resource value: 0x7f05001d
			public const int email = 2131034141;
			
			// aapt resource value: 0x7f050022
			public const int fax_mittente = 2131034146;
			
			// aapt resource value: 0x7f050039
			public const int fax_ricevuta = 2131034169;
			
			// aapt resource value: 0x7f05002f
			public const int faxto = 2131034159;
			
			// aapt resource value: 0x7f050012
			public const int file_browser_layout = 2131034130;
			
			// aapt resource value: 0x7f050016
			public const int firma = 2131034134;
			
			// aapt resource value: 0x7f050003
			public const int icona_jalberen = 2131034115;
			
			// aapt resource value: 0x7f05001c
			public const int label_email = 2131034140;
			
			// aapt resource value: 0x7f05002a
			public const int label_faxto = 2131034154;
			
			// aapt resource value: 0x7f05002b
			public const int label_file_spedire = 2131034155;
			
			// aapt resource value: 0x7f050021
			public const int label_mittente = 2131034145;
			
			// aapt resource value: 0x7f05001e
			public const int label_password = 2131034142;
			
			// aapt resource value: 0x7f050017
			public const int limiti_container = 2131034135;
			
			// aapt resource value: 0x7f050019
			public const int limiti_utilizzo = 2131034137;
			
			// aapt resource value: 0x7f05001b
			public const int limiti_utilizzo_aiuto_testo = 2131034139;
			
			// aapt resource value: 0x7f05001a
			public const int limiti_utilizzo_aiuto_title = 2131034138;
			
			// aapt resource value: 0x7f050018
			public const int limiti_utilizzo_title = 2131034136;
			
			// aapt resource value: 0x7f05003a
			public const int login_button = 2131034170;
			
			// aapt resource value: 0x7f050031
			public const int ora_spedizione = 2131034161;
			
			// aapt resource value: 0x7f05001f
			public const int password = 2131034143;
			
			// aapt resource value: 0x7f05000e
			public const int testo = 2131034126;
			
			// aapt resource value: 0x7f050005
			public const int testo_about1 = 2131034117;
			
			// aapt resource value: 0x7f050006
			public const int testo_about2 = 2131034118;
			
			// aapt resource value: 0x7f050007
			public const int testo_about3 = 2131034119;
			
			// aapt resource value: 0x7f050008
			public const int testo_about4 = 2131034120;
			
			// aapt resource value: 0x7f050030
			public const int testo_spedito = 2131034160;
			
			// aapt resource value: 0x7f050004
			public const int testo_versione = 2131034116;
			
			// aapt resource value: 0x7f050002
			public const int titolo = 2131034114;
			
			// aapt resource value: 0x7f050000
			public const int top_bar = 2131034112;
			
			// aapt resource value: 0x7f05000d
			public const int widget47 = 2131034125;
			
			// aapt resource value: 0x7f05003b
			public const int textviewTO = 2131034171;
			
			// aapt resource value: 0x7f05003c
			public const int edittextOggetto = 2131034172;
			
			// aapt resource value: 0x7f05003d
			public const int edittextMessaggio = 2131034173;
			
			// aapt resource value: 0x7f05003e
			public const int but_semplice = 2131034174;
			
			// aapt resource value: 0x7f05003f
			public const int button_contacts = 2131034175;
			
			// aapt resource value: 0x7f050040
			public const int listview_fax = 2131034176;
			
			// aapt resource value: 0x7f050041
			public const int textView_ricevuta = 2131034177;
			
			// aapt resource value: 0x7f050042
			public const int button_firmat = 2131034178;
			
			// aapt resource value: 0x7f050043
			public const int ACCOUNTEMAIL = 2131034179;
			
			// aapt resource value: 0x7f050044
			public const int ACCOUNTPASSWORD = 2131034180;
			
			// aapt resource value: 0x7f050045
			public const int BUTTON_LOGIN = 2131034181;
			
			// aapt resource value: 0x7f050046
			public const int faxmittente = 2131034182;
			
			// aapt resource value: 0x7f050047
			public const int TESTOFIRMA = 2131034183;
			
			// aapt resource value: 0x7f050048
			public const int BUTTON_OPTIONS = 2131034184;
			
			// aapt resource value: 0x7f050049
			public const int BUTTON_FATTO = 2131034185;
			
			// aapt resource value: 0x7f05004a
			public const int lista_recenti = 2131034186;
			
			// aapt resource value: 0x7f05004b
			public const int txtNumfax = 2131034187;
			
			// aapt resource value: 0x7f05004c
			public const int testol = 2131034188;
			
			// aapt resource value: 0x7f05004d
			public const int titolocontatti = 2131034189;
			
			// aapt resource value: 0x7f05004e
			public const int testocontatti = 2131034190;
			
			// aapt resource value: 0x7f05004f
			public const int textView4 = 2131034191;
			
			// aapt resource value: 0x7f050050
			public const int textView5 = 2131034192;
			
			// aapt resource value: 0x7f050051
			public const int textView6 = 2131034193;
			
			// aapt resource value: 0x7f050052
			public const int textView7 = 2131034194;
			
			// aapt resource value: 0x7f050053
			public const int ButtonSettingsFile = 2131034195;
			
			/// <summary>
			/// Private so the view ID group is never instantiated.
			/// </summary>
			private Id() {
			}
		}
		
		/// <summary>
		/// Layout IDs, type byte 0x03. Suffixes such as _640, _960, 640, 800 or 1220 are only part
		/// of each name. Android does not choose among them by screen, so the calling code must
		/// name the layout it wants in SetContentView.
		/// </summary>
		public class Layout {
			
			// aapt resource value: 0x7f030000
			public const int About = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int About_640 = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int About_960 = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int FaxRecentiSettings = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int FaxRecentiSettings_640 = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int FaxRecentiSettings_960 = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int FaxSettingsElement = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int FaxSettingsElement_640 = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int FaxSettingsElement_960 = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int FileBrowserAndroid = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int FileBrowserAndroid_640 = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int FileBrowserAndroid_960 = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int FileBrowserItem = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int FileBrowserItem_640 = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int FileBrowserItem_960 = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int Firma = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int Firma_640 = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int Firma_960 = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int LimitiUtilizzo = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int LimitiUtilizzo_640 = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int LimitiUtilizzo_960 = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int LoginPrincipale = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int LoginPrincipale_640 = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int LoginPrincipale_960 = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int LoginQuickfax = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int LoginQuickfax_640 = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int LoginQuickfax_960 = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int Main = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int Main_640 = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int Main_960 = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int QuickfaxFile = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int QuickfaxFile_640 = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int QuickfaxFile_960 = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int ReportActivity = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int ReportActivity_640 = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int ReportActivity_960 = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int ReportFaxElement = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int ReportFaxElement_640 = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int ReportFaxElement_960 = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int Settings = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int Settings_640 = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int Settings_960 = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int ShowRicevuta = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int ShowRicevuta_640 = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int ShowRicevuta_960 = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int Main640 = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int Main960 = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int Report = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int Report640 = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int Report960 = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int Report_row = 2130903090;
			
			// aapt resource value: 0x7f030033
			public const int ShowRicevuta640 = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int ShowRicevuta960 = 2130903092;
			
			// aapt resource value: 0x7f030035
			public const int settings_800 = 2130903093;
			
			// aapt resource value: 0x7f030036
			public const int settings_960 = 2130903094;
			
			// aapt resource value: 0x7f030037
			public const int settings_1220 = 2130903095;
			
			// aapt resource value: 0x7f030038
			public const int login_principale_800 = 2130903096;
			
			// aapt resource value: 0x7f030039
			public const int login_principale_960 = 2130903097;
			
			// aapt resource value: 0x7f03003a
			public const int login_principale_1220 = 2130903098;
			
			// aapt resource value: 0x7f03003b
			public const int login480 = 2130903099;
			
			// aapt resource value: 0x7f03003c
			public const int login640 = 2130903100;
			
			// aapt resource value: 0x7f03003d
			public const int login960 = 2130903101;
			
			// aapt resource value: 0x7f03003e
			public const int firma_800 = 2130903102;
			
			// aapt resource value: 0x7f03003f
			public const int firma_960 = 2130903103;
			
			// aapt resource value: 0x7f030040
			public const int firma_1220 = 2130903104;
			
			// aapt resource value: 0x7f030041
			public const int faxrecenti_800 = 2130903105;
			
			// aapt resource value: 0x7f030042
			public const int faxrecenti_960 = 2130903106;
			
			// aapt resource value: 0x7f030043
			public const int faxrecenti_1220 = 2130903107;
			
			// aapt resource value: 0x7f030044
			public const int faxrecentirow = 2130903108;
			
			// aapt resource value: 0x7f030045
			public const int Limiti_utilizzo_800 = 2130903109;
			
			// aapt resource value: 0x7f030046
			public const int Limiti_utilizzo_960 = 2130903110;
			
			// aapt resource value: 0x7f030047
			public const int Limiti_utilizzo_1220 = 2130903111;
			
			// aapt resource value: 0x7f030048
			public const int about_800 = 2130903112;
			
			// aapt resource value: 0x7f030049
			public const int about_960 = 2130903113;
			
			// aapt resource value: 0x7f03004a
			public const int about_1220 = 2130903114;
			
			// aapt resource value: 0x7f03004b
			public const int file480 = 2130903115;
			
			/// <summary>
			/// Private so the layout group is never instantiated.
			/// </summary>
			private Layout() {
			}
		}
		
		/// <summary>
		/// String IDs, type byte 0x04: hello is entry 0 (0x7f040000) and app_name is entry 1
		/// (0x7f040001).
		/// </summary>
		public class String {
			
			// aapt resource value: 0x7f040001
			public const int app_name = 2130968577;
			
			// aapt resource value: 0x7f040000
			public const int hello = 2130968576;
			
			/// <summary>
			/// Private so the string group is never instantiated.
			/// </summary>
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
