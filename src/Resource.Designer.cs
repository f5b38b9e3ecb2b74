#pragma warning disable 1591

namespace MelmeFen
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute ("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource
	{
		static Resource()
		{
			Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public static void UpdateIdValues()
		{
		}

		public class Attribute
		{
			
			static Attribute()
			{
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public class Drawable
		{
			
			// aapt resource value: 0x7f020000
			public const int back_64 = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int belgeler = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int bosgec = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int cikis = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int delete_64 = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int dtk = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int foto_64 = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int Icon = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int layoutshape = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int logo_black = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int logobig = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int new_64 = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int notal = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int personel = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int rapor = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int rback_64 = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int savex_64 = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int servis = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int siparis = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int style_keypadbutton = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int style_keypadokbutton = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int tahsilat = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int w_transfer = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int yeni_48 = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int ziyaret = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int zycheck = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int zyok = 2130837530;
			
			static Drawable()
			{
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public class Id
		{
			
			public const int ListImage = 2131099925;
			
			public const int ListSpinnerTxt = 2131099994;
			
			public const int ListTxt = 2131099958;
			
			public const int ListTxtAd = 2131099960;
			
			public const int ListTxtKod = 2131099959;
			
			public const int ListTxte = 2131099926;
			
			public const int albdl_grid = 2131099655;
			
			public const int albdl_lst = 2131099656;
			
			public const int alspt_grid = 2131099808;
			
			public const int asip_btngeri = 2131099796;
			
			public const int asip_lblfisno = 2131099931;
			
			public const int asip_lblisim = 2131099928;
			
			public const int asip_lblkalan = 2131099930;
			
			public const int asip_lblmik = 2131099929;
			
			public const int asip_lblstokkod = 2131099927;
			
			public const int asip_lbltarih = 2131099932;
			
			public const int bgir_baslik = 2131099649;
			
			public const int bgir_baslik2 = 2131099650;
			
			public const int bgir_baslik3 = 2131099651;
			
			public const int bgir_btngeri = 2131099654;
			
			public const int bgir_btnileri = 2131099653;
			
			public const int bgir_panel = 2131099652;
			
			public const int blgl_btngeri = 2131099657;
			
			public const int blgl_lst = 2131099658;
			
			public const int blgs_lblcari = 2131099955;
			
			public const int blgs_lbltutar = 2131099956;
			
			public const int bs_btngeri = 2131099692;
			
			public const int bs_btnsave = 2131099691;
			
			public const int bs_cbnbosgec = 2131099693;
			
			public const int bt_btngeri = 2131099660;
			
			public const int bt_btnsave = 2131099659;
			
			public const int bt_cariisim = 2131099662;
			
			public const int bt_edtAIsk1 = 2131099663;
			
			public const int bt_lblAIsk = 2131099672;
			
			public const int bt_lblBrut = 2131099666;
			
			public const int bt_lblGenel = 2131099677;
			
			public const int bt_lblIsk = 2131099669;
			
			public const int bt_lblKdv = 2131099675;
			
			public const int bt_t1 = 2131099665;
			
			public const int bt_t2 = 2131099668;
			
			public const int bt_t3 = 2131099674;
			
			public const int bt_t7 = 2131099671;
			
			public const int bt_tab1_sat1 = 2131099664;
			
			public const int bt_tab1_sat2x = 2131099661;
			
			public const int bt_tab1_sat3 = 2131099667;
			
			public const int bt_tab1_sat4 = 2131099673;
			
			public const int bt_tab1_sat6 = 2131099676;
			
			public const int bt_tab1_sat7 = 2131099670;
			
			public const int btn1 = 2131100023;
			
			public const int btn10 = 2131100032;
			
			public const int btn10dot = 2131100035;
			
			public const int btn11 = 2131100033;
			
			public const int btn12 = 2131100034;
			
			public const int btn2 = 2131100024;
			
			public const int btn3 = 2131100025;
			
			public const int btn4 = 2131100026;
			
			public const int btn5 = 2131100027;
			
			public const int btn6 = 2131100028;
			
			public const int btn7 = 2131100029;
			
			public const int btn8 = 2131100030;
			
			public const int btn9 = 2131100031;
			
			public const int cListTxtKod = 2131099957;
			
			public const int carihar_belgeno = 2131099696;
			
			public const int carihar_borc = 2131099697;
			
			public const int carihar_btngeri = 2131099694;
			
			public const int carihar_lblacklm = 2131099936;
			
			public const int carihar_lblalacak = 2131099938;
			
			public const int carihar_lblbelgeno = 2131099935;
			
			public const int carihar_lblborc = 2131099937;
			
			public const int carihar_lbltarih = 2131099933;
			
			public const int carihar_lblvtarih = 2131099934;
			
			public const int carihar_lst = 2131099698;
			
			public const int carihar_tarih = 2131099695;
			
			public const int custom_chksarj = 2131099835;
			
			public const int editText1 = 2131100022;
			
			public const int furn_btnPromo = 2131099989;
			
			public const int furn_lblUrun = 2131099988;
			
			public const int hsipa_grid = 2131099690;
			
			public const int hsipk_bar = 2131099680;
			
			public const int hsipk_btngeri = 2131099682;
			
			public const int hsipk_btnsave = 2131099681;
			
			public const int hsipk_cbngrup1 = 2131099685;
			
			public const int hsipk_cbngrup2 = 2131099686;
			
			public const int hsipk_cbngrup3 = 2131099687;
			
			public const int hsipk_chktumu = 2131099683;
			
			public const int hsipk_filtre = 2131099678;
			
			public const int hsipk_tutartl = 2131099679;
			
			public const int hspa_btnbul = 2131099689;
			
			public const int hspa_edtbul = 2131099688;
			
			public const int hstk_lststokg = 2131099684;
			
			public const int kd_acklm = 2131099742;
			
			public const int kd_btngeri = 2131099701;
			
			public const int kd_btnsave = 2131099700;
			
			public const int kd_cbnBirim = 2131099707;
			
			public const int kd_cbnCikTip = 2131099710;
			
			public const int kd_edtAcklm = 2131099743;
			
			public const int kd_edtFiyat = 2131099716;
			
			public const int kd_edtIsk1 = 2131099718;
			
			public const int kd_edtIsk2 = 2131099721;
			
			public const int kd_edtIsk3 = 2131099724;
			
			public const int kd_edtIsk4 = 2131099727;
			
			public const int kd_edtIsk5 = 2131099730;
			
			public const int kd_edtIsk6 = 2131099733;
			
			public const int kd_edtIsk7 = 2131099736;
			
			public const int kd_edtIsk8 = 2131099739;
			
			public const int kd_edtMiktar = 2131099713;
			
			public const int kd_edtVadeGun = 2131099741;
			
			public const int kd_isk1 = 2131099717;
			
			public const int kd_isk2 = 2131099720;
			
			public const int kd_isk3 = 2131099723;
			
			public const int kd_isk4 = 2131099726;
			
			public const int kd_isk5 = 2131099729;
			
			public const int kd_isk6 = 2131099732;
			
			public const int kd_isk7 = 2131099735;
			
			public const int kd_isk8 = 2131099738;
			
			public const int kd_lbldepo = 2131099702;
			
			public const int kd_pg1 = 2131099699;
			
			public const int kd_stokisim = 2131099704;
			
			public const int kd_tab1_sat1 = 2131099705;
			
			public const int kd_tab1_sat10 = 2131099731;
			
			public const int kd_tab1_sat11 = 2131099734;
			
			public const int kd_tab1_sat12 = 2131099737;
			
			public const int kd_tab1_sat2 = 2131099708;
			
			public const int kd_tab1_sat3 = 2131099711;
			
			public const int kd_tab1_sat4 = 2131099714;
			
			public const int kd_tab1_sat5 = 2131099703;
			
			public const int kd_tab1_sat6 = 2131099719;
			
			public const int kd_tab1_sat7 = 2131099722;
			
			public const int kd_tab1_sat8 = 2131099725;
			
			public const int kd_tab1_sat9 = 2131099728;
			
			public const int kd_txt1 = 2131099706;
			
			public const int kd_txt2 = 2131099709;
			
			public const int kd_txt3 = 2131099712;
			
			public const int kd_txt4 = 2131099715;
			
			public const int kd_vdgun = 2131099740;
			
			public const int klm_isk5 = 2131099841;
			
			public const int klm_isk7 = 2131099842;
			
			public const int klm_isk8 = 2131099843;
			
			public const int klm_mik = 2131099840;
			
			public const int linearLayout1 = 2131099995;
			
			public const int listView1 = 2131099996;
			
			public const int listView2 = 2131099997;
			
			public const int listView3 = 2131099998;
			
			public const int main_lst = 2131099745;
			
			public const int musinfo_btnasip = 2131099783;
			
			public const int musinfo_btncarih = 2131099781;
			
			public const int musinfo_btngeri = 2131099784;
			
			public const int musinfo_btnstokh = 2131099782;
			
			public const int musinfo_lst = 2131099785;
			
			public const int muslist_btnaz = 2131099791;
			
			public const int muslist_btnbul = 2131099790;
			
			public const int muslist_btngeri = 2131099788;
			
			public const int muslist_btnym = 2131099787;
			
			public const int muslist_edtbul = 2131099789;
			
			public const int muslist_lst = 2131099792;
			
			public const int muslist_spinner = 2131099786;
			
			public const int nt_btngeri = 2131099794;
			
			public const int nt_btnsave = 2131099793;
			
			public const int nt_edtAcklm = 2131099795;
			
			public const int param_btnLisans = 2131100021;
			
			public const int param_btngeri = 2131099999;
			
			public const int param_edtBasKM = 2131100014;
			
			public const int param_edtBitKM = 2131100015;
			
			public const int param_edtISeri = 2131100019;
			
			public const int param_edtISira = 2131100020;
			
			public const int param_edtLokalUrl = 2131100011;
			
			public const int param_edtPlasKod = 2131100008;
			
			public const int param_edtPort = 2131100016;
			
			public const int param_edtSeri = 2131100017;
			
			public const int param_edtSira = 2131100018;
			
			public const int param_spnSirket = 2131100002;
			
			public const int param_spnSube = 2131100005;
			
			public const int param_tab1_sat1 = 2131100000;
			
			public const int param_tab1_sat2 = 2131100003;
			
			public const int param_tab1_sat3 = 2131100006;
			
			public const int param_tab1_sat4 = 2131100009;
			
			public const int param_tab1_sat5 = 2131100012;
			
			public const int param_tah_1 = 2131099890;
			
			public const int param_tah_7 = 2131099899;
			
			public const int param_txt1 = 2131100001;
			
			public const int param_txt2 = 2131100004;
			
			public const int param_txt3 = 2131100007;
			
			public const int param_txt4 = 2131100010;
			
			public const int param_txt5 = 2131100013;
			
			public const int radioGroup1 = 2131099883;
			
			public const int rpcus_btngeri = 2131099798;
			
			public const int rpcus_lst = 2131099799;
			
			public const int sgir_baslik = 2131099803;
			
			public const int sgir_baslik2 = 2131099804;
			
			public const int sgir_baslik3 = 2131099805;
			
			public const int sgir_btngeri = 2131099807;
			
			public const int sgir_btnileri = 2131099806;
			
			public const int sgir_edtMik = 2131099967;
			
			public const int sgir_lblUrun = 2131099965;
			
			public const int sgir_lblbirim = 2131099966;
			
			public const int sgir_lbldepo = 2131099968;
			
			public const int sipa_depolar = 2131099987;
			
			public const int sipa_edtBdl = 2131099991;
			
			public const int sipa_edtFy = 2131099990;
			
			public const int sipa_edtMik = 2131099970;
			
			public const int sipa_edtisk5 = 2131099979;
			
			public const int sipa_edtisk7 = 2131099980;
			
			public const int sipa_edtisk8 = 2131099981;
			
			public const int sipa_ekle = 2131099975;
			
			public const int sipa_grid = 2131099844;
			
			public const int sipa_lblBdlMik = 2131099972;
			
			public const int sipa_lblDepo = 2131099984;
			
			public const int sipa_lblIskTut = 2131099983;
			
			public const int sipa_lblMax = 2131099993;
			
			public const int sipa_lblMin = 2131099992;
			
			public const int sipa_lblPrice = 2131099982;
			
			public const int sipa_lblTutar = 2131099973;
			
			public const int sipa_lblUrun = 2131099969;
			
			public const int sipa_lblbarkod = 2131099986;
			
			public const int sipa_lblfoto = 2131099977;
			
			public const int sipa_lblstokkod = 2131099985;
			
			public const int sipa_lbltmik = 2131099971;
			
			public const int sipa_photo = 2131099978;
			
			public const int sipa_sil = 2131099976;
			
			public const int sipa_yeni = 2131099974;
			
			public const int sipk_b_brut = 2131099817;
			
			public const int sipk_b_bruttl = 2131099818;
			
			public const int sipk_b_gtn = 2131099824;
			
			public const int sipk_b_gtntl = 2131099825;
			
			public const int sipk_b_hrc = 2131099822;
			
			public const int sipk_b_hrctl = 2131099823;
			
			public const int sipk_b_net = 2131099819;
			
			public const int sipk_b_nettl = 2131099820;
			
			public const int sipk_bar = 2131099831;
			
			public const int sipk_barkod = 2131099837;
			
			public const int sipk_bbutce1 = 2131099816;
			
			public const int sipk_bbutce2 = 2131099821;
			
			public const int sipk_bbutce3 = 2131099826;
			
			public const int sipk_bdl = 2131099812;
			
			public const int sipk_btngeri = 2131099833;
			
			public const int sipk_btnsave = 2131099832;
			
			public const int sipk_butcepanelx = 2131099815;
			
			public const int sipk_cbngrup1 = 2131099846;
			
			public const int sipk_cbngrup2 = 2131099847;
			
			public const int sipk_cbngrup3 = 2131099848;
			
			public const int sipk_cbngrup4 = 2131099849;
			
			public const int sipk_cbngrup5 = 2131099850;
			
			public const int sipk_chkdepo = 2131099836;
			
			public const int sipk_chktumu = 2131099834;
			
			public const int sipk_filtre = 2131099811;
			
			public const int sipk_prm = 2131099813;
			
			public const int sipk_t_butce = 2131099827;
			
			public const int sipk_t_butcetl = 2131099828;
			
			public const int sipk_t_gtn = 2131099829;
			
			public const int sipk_t_gtntl = 2131099830;
			
			public const int sipk_tutartl = 2131099814;
			
			public const int sipust_btngeri = 2131099852;
			
			public const int sipust_btnsave = 2131099851;
			
			public const int sipust_btnsbul = 2131099855;
			
			public const int sipust_cbnkod1 = 2131099870;
			
			public const int sipust_cbnkod2 = 2131099873;
			
			public const int sipust_cbnotip = 2131099865;
			
			public const int sipust_cbnsevkcari = 2131099856;
			
			public const int sipust_chkkdvdahil = 2131099867;
			
			public const int sipust_edtAcklm = 2131099876;
			
			public const int sipust_edtAcklm2 = 2131099877;
			
			public const int sipust_edtBelgeNo = 2131099857;
			
			public const int sipust_edtSTarih = 2131099861;
			
			public const int sipust_edtTarih = 2131099860;
			
			public const int sipust_edtVTarih = 2131099864;
			
			public const int sipust_tab1_sat1 = 2131099858;
			
			public const int sipust_tab1_sat2 = 2131099862;
			
			public const int sipust_tab1_sat3 = 2131099868;
			
			public const int sipust_tab1_sat3xt = 2131099871;
			
			public const int sipust_tab1_sat4 = 2131099874;
			
			public const int sipust_tab1_satd3x = 2131099866;
			
			public const int sipust_tab1_sev3 = 2131099853;
			
			public const int sipust_txt1 = 2131099859;
			
			public const int sipust_txt2 = 2131099863;
			
			public const int sipust_txt3 = 2131099869;
			
			public const int sipust_txt3xt = 2131099872;
			
			public const int sipust_txt4 = 2131099875;
			
			public const int sipust_txt6 = 2131099854;
			
			public const int spa_btnbul = 2131099839;
			
			public const int spa_edtbul = 2131099838;
			
			public const int splash_img1 = 2131099878;
			
			public const int splash_imgLogo = 2131099879;
			
			public const int splash_lbl1 = 2131099880;
			
			public const int ssec_btngeri = 2131099809;
			
			public const int ssec_lst = 2131099810;
			
			public const int sthar_btngeri = 2131099800;
			
			public const int sthar_lblbelgeno = 2131099943;
			
			public const int sthar_lblfiyat = 2131099945;
			
			public const int sthar_lblmik = 2131099944;
			
			public const int sthar_lblstokad = 2131099942;
			
			public const int sthar_lblstokkod = 2131099941;
			
			public const int sthar_lbltarih = 2131099939;
			
			public const int sthar_lblvtarih = 2131099940;
			
			public const int sthar_lst = 2131099797;
			
			public const int stk_lststokg = 2131099845;
			
			public const int tah_bakiye = 2131099915;
			
			public const int tah_btngeri = 2131099882;
			
			public const int tah_btnsave = 2131099881;
			
			public const int tah_cbnPlan = 2131099907;
			
			public const int tah_edtAcklm = 2131099895;
			
			public const int tah_edtBanka = 2131099911;
			
			public const int tah_edtKartNo = 2131099901;
			
			public const int tah_edtMakbuz = 2131099892;
			
			public const int tah_edtSeri = 2131099914;
			
			public const int tah_edtTTarih = 2131099904;
			
			public const int tah_edtTutar = 2131099909;
			
			public const int tah_edtVTarih = 2131099898;
			
			public const int tah_lyac = 2131099888;
			
			public const int tah_rdbcek = 2131099886;
			
			public const int tah_rdbkredi = 2131099885;
			
			public const int tah_rdbnakit = 2131099884;
			
			public const int tah_rdbsenet = 2131099887;
			
			public const int tah_spnAC = 2131099889;
			
			public const int tah_t1 = 2131099891;
			
			public const int tah_t2 = 2131099894;
			
			public const int tah_t3 = 2131099897;
			
			public const int tah_t4 = 2131099903;
			
			public const int tah_t5 = 2131099906;
			
			public const int tah_t5x = 2131099913;
			
			public const int tah_t7 = 2131099900;
			
			public const int tah_tah_2 = 2131099893;
			
			public const int tah_tah_3 = 2131099896;
			
			public const int tah_tah_4 = 2131099902;
			
			public const int tah_tah_5 = 2131099905;
			
			public const int tah_tah_6 = 2131099908;
			
			public const int tah_tah_8 = 2131099910;
			
			public const int tah_tah_9x = 2131099912;
			
			public const int tefat_btngeri = 2131099801;
			
			public const int tefat_lblba = 2131099950;
			
			public const int tefat_lblgecikgun = 2131099949;
			
			public const int tefat_lblislem = 2131099948;
			
			public const int tefat_lblkumul = 2131099952;
			
			public const int tefat_lblodegun = 2131099946;
			
			public const int tefat_lblovade = 2131099953;
			
			public const int tefat_lblplas = 2131099954;
			
			public const int tefat_lbltkalan = 2131099951;
			
			public const int tefat_lblvtarih = 2131099947;
			
			public const int tefat_lst = 2131099802;
			
			public const int tvChild = 2131099648;
			
			public const int txt_1 = 2131099961;
			
			public const int txt_2 = 2131099962;
			
			public const int txt_3 = 2131099963;
			
			public const int txt_4 = 2131099964;
			
			public const int ym_GPS = 2131099780;
			
			public const int ym_btngeri = 2131099747;
			
			public const int ym_btnsave = 2131099746;
			
			public const int ym_cbngrup1 = 2131099768;
			
			public const int ym_cbngrup2 = 2131099771;
			
			public const int ym_cbngrup3 = 2131099772;
			
			public const int ym_cbngrup4 = 2131099773;
			
			public const int ym_cbngrup5 = 2131099774;
			
			public const int ym_edtAdres1 = 2131099753;
			
			public const int ym_edtAdres2 = 2131099755;
			
			public const int ym_edtEPosta = 2131099764;
			
			public const int ym_edtKUnvan = 2131099918;
			
			public const int ym_edtM2 = 2131099776;
			
			public const int ym_edtTel = 2131099763;
			
			public const int ym_edtUnvan = 2131099750;
			
			public const int ym_edtVd = 2131099757;
			
			public const int ym_edtVn = 2131099760;
			
			public const int ym_edtYetkili = 2131099765;
			
			public const int ym_edtilce = 2131099775;
			
			public const int ym_edtsube = 2131099777;
			
			public const int ym_foto1 = 2131099778;
			
			public const int ym_foto2 = 2131099779;
			
			public const int ym_lstsecim = 2131099922;
			
			public const int ym_tab1 = 2131099748;
			
			public const int ym_tab10 = 2131099919;
			
			public const int ym_tab11 = 2131099766;
			
			public const int ym_tab12 = 2131099769;
			
			public const int ym_tab13 = 2131099921;
			
			public const int ym_tab2 = 2131099916;
			
			public const int ym_tab3 = 2131099751;
			
			public const int ym_tab4 = 2131099754;
			
			public const int ym_tab7 = 2131099758;
			
			public const int ym_tab8 = 2131099761;
			
			public const int ym_txt1 = 2131099749;
			
			public const int ym_txt10 = 2131099920;
			
			public const int ym_txt11 = 2131099767;
			
			public const int ym_txt12 = 2131099770;
			
			public const int ym_txt2 = 2131099917;
			
			public const int ym_txt3 = 2131099752;
			
			public const int ym_txt5 = 2131099756;
			
			public const int ym_txt7 = 2131099759;
			
			public const int ym_txt8 = 2131099762;
			
			public const int zy_ListBaslik = 2131099923;
			
			public const int zy_lst = 2131099924;
			
			public const int ımageView1 = 2131099744;
			
			static Id()
			{
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public class Layout
		{
			
			// aapt resource value: 0x7f030000
			public const int child_layout = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int frm_bdlsec = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int frm_belgelist = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int frm_belgetoplam = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int frm_bicozelsipa = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int frm_bosgec = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int frm_carihar = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int frm_hizligir = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int frm_kaledetay = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int frm_main = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int frm_musbilgi = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int frm_musinfo = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int frm_muslist = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int frm_musrehber = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int frm_notal = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int frm_RP_asip = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int frm_RP_carihar = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int frm_RP_custom = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int frm_RP_sthar = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int frm_RP_tefat = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int frm_sepetgir = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int frm_sepetsec = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int frm_sipkalem = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int frm_sipkalemfilter = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int frm_sipust = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int frm_splash = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int frm_tahsilat = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int frm_yeninokta = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int frm_ziyaret = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int list_Item = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int List_Item_RP_ASip = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int List_Item_RP_CariHar = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int List_Item_RP_StHar = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int List_Item_RP_Tefat = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int List_ItemBelge = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int list_ItemCustom = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int List_ItemGfx = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int list_ItemInfo = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int list_ItemRP = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int list_ItemSepetGir = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int list_ItemSKalem = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int ListItem_CariOzellik = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int listItem_SipKalemHizli = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int ListItemCustom = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int ListItemSpinner = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int Main = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int servisForm = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int tool_keypad = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int wview = 2130903088;
			
			static Layout()
			{
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public class String
		{
			
			// aapt resource value: 0x7f040001
			public const int ApplicationName = 2130968577;
			
			// aapt resource value: 0x7f040000
			public const int Hello = 2130968576;
			
			// aapt resource value: 0x7f040002
			public const int PleaseSelectDay = 2130968578;
			
			static String()
			{
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
		
		public class Style
		{
			
			// aapt resource value: 0x7f050000
			public const int Theme_Splash = 2131034112;
			
			// aapt resource value: 0x7f050001
			public const int boldText = 2131034113;
			
			// aapt resource value: 0x7f050002
			public const int keypad_button = 2131034114;
			
			static Style()
			{
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
	}
}
#pragma warning restore 1591
