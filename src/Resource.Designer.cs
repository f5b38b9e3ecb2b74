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
			
			// aapt resource value: 0x7f02001b
			public const int kirmizishd = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int minus = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int plus = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int raporlar = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int veriir = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int zyson = 2130837536;
			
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
			
			// aapt resource value: 0x7f060184
			public const int antCariForm_Adres1 = 2131100036;
			
			// aapt resource value: 0x7f060185
			public const int antCariForm_Adres2 = 2131100037;
			
			// aapt resource value: 0x7f060186
			public const int antCariForm_Ilce = 2131100038;
			
			// aapt resource value: 0x7f060187
			public const int antCariForm_Mobile = 2131100039;
			
			// aapt resource value: 0x7f060188
			public const int antCariForm_OKod1N = 2131100040;
			
			// aapt resource value: 0x7f060189
			public const int antCariForm_OKod2N = 2131100041;
			
			// aapt resource value: 0x7f06018a
			public const int antCariForm_Tel = 2131100042;
			
			// aapt resource value: 0x7f06018b
			public const int antCariForm_Unvan = 2131100043;
			
			// aapt resource value: 0x7f06018c
			public const int antCariForm_Vd = 2131100044;
			
			// aapt resource value: 0x7f06018d
			public const int antCariForm_Vn = 2131100045;
			
			// aapt resource value: 0x7f06018e
			public const int antCariForm_Yetkili = 2131100046;
			
			// aapt resource value: 0x7f06018f
			public const int BlYlstAltCode = 2131100047;
			
			// aapt resource value: 0x7f060190
			public const int BlYlstE = 2131100048;
			
			// aapt resource value: 0x7f060191
			public const int bt0 = 2131100049;
			
			// aapt resource value: 0x7f060192
			public const int bt1 = 2131100050;
			
			// aapt resource value: 0x7f060193
			public const int bt2 = 2131100051;
			
			// aapt resource value: 0x7f060194
			public const int bt3 = 2131100052;
			
			// aapt resource value: 0x7f060195
			public const int bt4 = 2131100053;
			
			// aapt resource value: 0x7f060196
			public const int bt5 = 2131100054;
			
			// aapt resource value: 0x7f060197
			public const int bt6 = 2131100055;
			
			// aapt resource value: 0x7f060198
			public const int bt7 = 2131100056;
			
			// aapt resource value: 0x7f060199
			public const int bt8 = 2131100057;
			
			// aapt resource value: 0x7f06019a
			public const int bt9 = 2131100058;
			
			// aapt resource value: 0x7f06019b
			public const int btBack = 2131100059;
			
			// aapt resource value: 0x7f06019c
			public const int btErase = 2131100060;
			
			// aapt resource value: 0x7f06019d
			public const int btn_h_Tazele = 2131100061;
			
			// aapt resource value: 0x7f06019e
			public const int btnBack = 2131100062;
			
			// aapt resource value: 0x7f06019f
			public const int btnBdlCik = 2131100063;
			
			// aapt resource value: 0x7f0601a0
			public const int btnBdlGeri = 2131100064;
			
			// aapt resource value: 0x7f0601a1
			public const int btnCancel = 2131100065;
			
			// aapt resource value: 0x7f0601a2
			public const int btnCariForm_Gps = 2131100066;
			
			// aapt resource value: 0x7f0601a3
			public const int btnCariInfo_Sp1 = 2131100067;
			
			// aapt resource value: 0x7f0601a4
			public const int btnCariInfo_Sp2 = 2131100068;
			
			// aapt resource value: 0x7f0601a5
			public const int btnCariInfo_Sp3 = 2131100069;
			
			// aapt resource value: 0x7f0601a6
			public const int btnCekTahGiris = 2131100070;
			
			// aapt resource value: 0x7f0601a7
			public const int btnExit = 2131100071;
			
			// aapt resource value: 0x7f0601a8
			public const int btnFileSaveS = 2131100072;
			
			// aapt resource value: 0x7f0601a9
			public const int btnFind = 2131100073;
			
			// aapt resource value: 0x7f0600cc
			public const int btnGeri = 2131099852;
			
			// aapt resource value: 0x7f060063
			public const int btngeri = 2131099747;
			
			// aapt resource value: 0x7f0601aa
			public const int btngonder = 2131100074;
			
			// aapt resource value: 0x7f0601ab
			public const int btnIleri = 2131100075;
			
			// aapt resource value: 0x7f0601ac
			public const int btnKalemList = 2131100076;
			
			// aapt resource value: 0x7f0601ad
			public const int btnKaydetTah = 2131100077;
			
			// aapt resource value: 0x7f0601ae
			public const int btnkonum = 2131100078;
			
			// aapt resource value: 0x7f060175
			public const int btnLisans = 2131100021;
			
			// aapt resource value: 0x7f0601af
			public const int btnmagazaresmicek = 2131100079;
			
			// aapt resource value: 0x7f0601b0
			public const int btnMinf_Kapat = 2131100080;
			
			// aapt resource value: 0x7f0601b1
			public const int btnMus_Kapat = 2131100081;
			
			// aapt resource value: 0x7f0601b2
			public const int btnMus_Ok = 2131100082;
			
			// aapt resource value: 0x7f0601b3
			public const int btnMusTamam = 2131100083;
			
			// aapt resource value: 0x7f0601b4
			public const int btnMusVazgec = 2131100084;
			
			// aapt resource value: 0x7f0601b5
			public const int btnNameList = 2131100085;
			
			// aapt resource value: 0x7f0601b6
			public const int btnNew = 2131100086;
			
			// aapt resource value: 0x7f0601b7
			public const int btnOk = 2131100087;
			
			// aapt resource value: 0x7f060034
			public const int btnSave = 2131099700;
			
			// aapt resource value: 0x7f0601b8
			public const int btnSrmCek1 = 2131100088;
			
			// aapt resource value: 0x7f0601b9
			public const int btnSrmCek2 = 2131100089;
			
			// aapt resource value: 0x7f0601ba
			public const int btntabeladischiltten = 2131100090;
			
			// aapt resource value: 0x7f0601bb
			public const int btnTedarikci = 2131100091;
			
			// aapt resource value: 0x7f0601bc
			public const int btResult = 2131100092;
			
			// aapt resource value: 0x7f0601bd
			public const int buttonDepolar = 2131100093;
			
			// aapt resource value: 0x7f06003b
			public const int cbnBirim = 2131099707;
			
			// aapt resource value: 0x7f0601be
			public const int cbnCikisTip = 2131100094;
			
			// aapt resource value: 0x7f0601bf
			public const int cbngrup1 = 2131100095;
			
			// aapt resource value: 0x7f0601c0
			public const int cbngrup1x = 2131100096;
			
			// aapt resource value: 0x7f0601c1
			public const int cbngrup2 = 2131100097;
			
			// aapt resource value: 0x7f0601c2
			public const int cbngrup2x = 2131100098;
			
			// aapt resource value: 0x7f0601c3
			public const int cbngrup3 = 2131100099;
			
			// aapt resource value: 0x7f0601c4
			public const int cbngrup3x = 2131100100;
			
			// aapt resource value: 0x7f0601c5
			public const int cbngrup4x = 2131100101;
			
			// aapt resource value: 0x7f0601c6
			public const int cbngrup5x = 2131100102;
			
			// aapt resource value: 0x7f0600de
			public const int cbnKod1 = 2131099870;
			
			// aapt resource value: 0x7f0600e1
			public const int cbnKod2 = 2131099873;
			
			// aapt resource value: 0x7f0601c7
			public const int cbnOdemeAS = 2131100103;
			
			// aapt resource value: 0x7f0601c8
			public const int cbnOdemePlan = 2131100104;
			
			// aapt resource value: 0x7f0600d9
			public const int cbnOTip = 2131099865;
			
			// aapt resource value: 0x7f0601c9
			public const int cbnSevk = 2131100105;
			
			// aapt resource value: 0x7f0601ca
			public const int cbnSirket = 2131100106;
			
			// aapt resource value: 0x7f0601cb
			public const int cbnSube = 2131100107;
			
			// aapt resource value: 0x7f0601cc
			public const int cboMViewList = 2131100108;
			
			// aapt resource value: 0x7f0601cd
			public const int checkBox1 = 2131100109;
			
			// aapt resource value: 0x7f0601ce
			public const int chkKdv = 2131100110;
			
			// aapt resource value: 0x7f0601cf
			public const int DialogBdlSecLayout = 2131100111;
			
			// aapt resource value: 0x7f0601d0
			public const int edtAcklm = 2131100112;
			
			// aapt resource value: 0x7f0600e5
			public const int edtAcklm2 = 2131099877;
			
			// aapt resource value: 0x7f06016e
			public const int edtBasKm = 2131100014;
			
			// aapt resource value: 0x7f0600d1
			public const int edtBelgeNo = 2131099857;
			
			// aapt resource value: 0x7f06016f
			public const int edtBitKm = 2131100015;
			
			// aapt resource value: 0x7f0601d1
			public const int edtBTarih = 2131100113;
			
			// aapt resource value: 0x7f0601d2
			public const int edtBul = 2131100114;
			
			// aapt resource value: 0x7f060044
			public const int edtFiyat = 2131099716;
			
			// aapt resource value: 0x7f0601d3
			public const int edtFtSeri = 2131100115;
			
			// aapt resource value: 0x7f0601d4
			public const int edtFtSira = 2131100116;
			
			// aapt resource value: 0x7f0601d5
			public const int edtIrsSeri = 2131100117;
			
			// aapt resource value: 0x7f0601d6
			public const int edtIrsSira = 2131100118;
			
			// aapt resource value: 0x7f060046
			public const int edtisk1 = 2131099718;
			
			// aapt resource value: 0x7f060049
			public const int edtisk2 = 2131099721;
			
			// aapt resource value: 0x7f06004c
			public const int edtisk3 = 2131099724;
			
			// aapt resource value: 0x7f06004f
			public const int edtisk4 = 2131099727;
			
			// aapt resource value: 0x7f060052
			public const int edtisk5 = 2131099730;
			
			// aapt resource value: 0x7f060055
			public const int edtisk6 = 2131099733;
			
			// aapt resource value: 0x7f060058
			public const int edtisk7 = 2131099736;
			
			// aapt resource value: 0x7f06005b
			public const int edtisk8 = 2131099739;
			
			// aapt resource value: 0x7f0601d7
			public const int edtKisit = 2131100119;
			
			// aapt resource value: 0x7f06016b
			public const int edtLokalUrl = 2131100011;
			
			// aapt resource value: 0x7f060041
			public const int edtMiktar = 2131099713;
			
			// aapt resource value: 0x7f0601d8
			public const int edtPlasiyerKod = 2131100120;
			
			// aapt resource value: 0x7f0600d5
			public const int edtSTarih = 2131099861;
			
			// aapt resource value: 0x7f0601d9
			public const int edtTahAcklm = 2131100121;
			
			// aapt resource value: 0x7f0601da
			public const int edtTahBakiye = 2131100122;
			
			// aapt resource value: 0x7f0601db
			public const int edtTahBanka = 2131100123;
			
			// aapt resource value: 0x7f0601dc
			public const int edtTahKrediKartNo = 2131100124;
			
			// aapt resource value: 0x7f0601dd
			public const int edtTahMakbuzNo = 2131100125;
			
			// aapt resource value: 0x7f0601de
			public const int edtTahSeri = 2131100126;
			
			// aapt resource value: 0x7f0601df
			public const int edtTahTTarih = 2131100127;
			
			// aapt resource value: 0x7f0601e0
			public const int edtTahTutar = 2131100128;
			
			// aapt resource value: 0x7f0601e1
			public const int edtTahVTarih = 2131100129;
			
			// aapt resource value: 0x7f06005d
			public const int edtvadegun = 2131099741;
			
			// aapt resource value: 0x7f0600d8
			public const int edtVTarih = 2131099864;
			
			// aapt resource value: 0x7f0601e2
			public const int edtYazPrinPort = 2131100130;
			
			// aapt resource value: 0x7f0601e3
			public const int gridviewBdlSec = 2131100131;
			
			// aapt resource value: 0x7f0601e4
			public const int HizliSipIBedelsizMiktarEditText = 2131100132;
			
			// aapt resource value: 0x7f0601e5
			public const int HizliSipIFiyatTextView = 2131100133;
			
			// aapt resource value: 0x7f0601e6
			public const int HizliSipIMaxTextView = 2131100134;
			
			// aapt resource value: 0x7f0601e7
			public const int HizliSipIMiktarEditText = 2131100135;
			
			// aapt resource value: 0x7f0601e8
			public const int HizliSipIMinTextView = 2131100136;
			
			// aapt resource value: 0x7f0601e9
			public const int HizliSipRowHesapTextView = 2131100137;
			
			// aapt resource value: 0x7f0601ea
			public const int HizliSipRowTutarTextView = 2131100138;
			
			// aapt resource value: 0x7f0601eb
			public const int imgico = 2131100139;
			
			// aapt resource value: 0x7f0601ec
			public const int Lbl_bt = 2131100140;
			
			// aapt resource value: 0x7f0601ed
			public const int Lbl_but = 2131100141;
			
			// aapt resource value: 0x7f0601ee
			public const int Lbl_but_hak = 2131100142;
			
			// aapt resource value: 0x7f0601ef
			public const int lbl_butce = 2131100143;
			
			// aapt resource value: 0x7f0601f0
			public const int lbl_butce_teklif = 2131100144;
			
			// aapt resource value: 0x7f0601f1
			public const int lbl_butcek = 2131100145;
			
			// aapt resource value: 0x7f0601f2
			public const int lbl_butceokl = 2131100146;
			
			// aapt resource value: 0x7f0601f3
			public const int Lbl_butcex = 2131100147;
			
			// aapt resource value: 0x7f0601f4
			public const int lbl_main = 2131100148;
			
			// aapt resource value: 0x7f0601f5
			public const int Lbl_nt = 2131100149;
			
			// aapt resource value: 0x7f060152
			public const int lblbarkod = 2131099986;
			
			// aapt resource value: 0x7f0601f6
			public const int lblCalismaTarih = 2131100150;
			
			// aapt resource value: 0x7f0601f7
			public const int lblDepMik = 2131100151;
			
			// aapt resource value: 0x7f0601f8
			public const int lblFaaliyet = 2131100152;
			
			// aapt resource value: 0x7f0601f9
			public const int lblisk1 = 2131100153;
			
			// aapt resource value: 0x7f0601fa
			public const int lblisk2 = 2131100154;
			
			// aapt resource value: 0x7f0601fb
			public const int lblisk3 = 2131100155;
			
			// aapt resource value: 0x7f0601fc
			public const int lblisk4 = 2131100156;
			
			// aapt resource value: 0x7f0601fd
			public const int lblisk5 = 2131100157;
			
			// aapt resource value: 0x7f0601fe
			public const int lblisk6 = 2131100158;
			
			// aapt resource value: 0x7f0601ff
			public const int lblisk7 = 2131100159;
			
			// aapt resource value: 0x7f060200
			public const int lblisk8 = 2131100160;
			
			// aapt resource value: 0x7f060201
			public const int lblMusteri = 2131100161;
			
			// aapt resource value: 0x7f060202
			public const int lblSevk = 2131100162;
			
			// aapt resource value: 0x7f060203
			public const int lblStokKod = 2131100163;
			
			// aapt resource value: 0x7f060151
			public const int lblstokkod = 2131099985;
			
			// aapt resource value: 0x7f060204
			public const int lblValue = 2131100164;
			
			// aapt resource value: 0x7f060205
			public const int listBdlSec = 2131100165;
			
			// aapt resource value: 0x7f060206
			public const int listvw = 2131100166;
			
			// aapt resource value: 0x7f060207
			public const int lnOdeme = 2131100167;
			
			// aapt resource value: 0x7f060208
			public const int lnOdemePlan = 2131100168;
			
			// aapt resource value: 0x7f060209
			public const int lnTahBanka = 2131100169;
			
			// aapt resource value: 0x7f06020a
			public const int lnTahKrediKartNo = 2131100170;
			
			// aapt resource value: 0x7f06020b
			public const int lnTahSeri = 2131100171;
			
			// aapt resource value: 0x7f06020c
			public const int lnTTarih = 2131100172;
			
			// aapt resource value: 0x7f06020d
			public const int lnVTarih = 2131100173;
			
			// aapt resource value: 0x7f06020e
			public const int lst_h_kriterleri = 2131100174;
			
			// aapt resource value: 0x7f06020f
			public const int lstCariHar = 2131100175;
			
			// aapt resource value: 0x7f060210
			public const int lstcrisk = 2131100176;
			
			// aapt resource value: 0x7f060211
			public const int lstMis = 2131100177;
			
			// aapt resource value: 0x7f060212
			public const int lstMus = 2131100178;
			
			// aapt resource value: 0x7f060213
			public const int lstMusList = 2131100179;
			
			// aapt resource value: 0x7f060214
			public const int lstStHar = 2131100180;
			
			// aapt resource value: 0x7f060215
			public const int rdTahCek = 2131100181;
			
			// aapt resource value: 0x7f060216
			public const int rdTahKrediKar = 2131100182;
			
			// aapt resource value: 0x7f060217
			public const int rdTahNakit = 2131100183;
			
			// aapt resource value: 0x7f060218
			public const int rdTahSenet = 2131100184;
			
			// aapt resource value: 0x7f060219
			public const int rdTahsilat = 2131100185;
			
			// aapt resource value: 0x7f06021a
			public const int RP_ASip_Form_btnANA = 2131100186;
			
			// aapt resource value: 0x7f06021b
			public const int RP_CariHar_Form_btnANA = 2131100187;
			
			// aapt resource value: 0x7f06021c
			public const int RP_Custom_Form_btnANA = 2131100188;
			
			// aapt resource value: 0x7f06021d
			public const int RP_Custom_Form_rapParam = 2131100189;
			
			// aapt resource value: 0x7f06021e
			public const int RP_StHar_Form_btnANA = 2131100190;
			
			// aapt resource value: 0x7f06021f
			public const int RPrtCariHarRowMEM1 = 2131100191;
			
			// aapt resource value: 0x7f060220
			public const int RPrtCariHarRowMEM2 = 2131100192;
			
			// aapt resource value: 0x7f060221
			public const int RPrtCariHarRowMEM3 = 2131100193;
			
			// aapt resource value: 0x7f060222
			public const int RPrtCariHarRowMEM4 = 2131100194;
			
			// aapt resource value: 0x7f060223
			public const int RPrtCariHarRowMEM5 = 2131100195;
			
			// aapt resource value: 0x7f060224
			public const int RPrtCariHarRowMEM6 = 2131100196;
			
			// aapt resource value: 0x7f060225
			public const int RPrtStHarRowMEM1 = 2131100197;
			
			// aapt resource value: 0x7f060226
			public const int RPrtStHarRowMEM2 = 2131100198;
			
			// aapt resource value: 0x7f060227
			public const int RPrtStHarRowMEM3 = 2131100199;
			
			// aapt resource value: 0x7f060228
			public const int RPrtStHarRowMEM4 = 2131100200;
			
			// aapt resource value: 0x7f060229
			public const int RPrtStHarRowMEM5 = 2131100201;
			
			// aapt resource value: 0x7f06022a
			public const int RPrtStHarRowMEM6 = 2131100202;
			
			// aapt resource value: 0x7f06022b
			public const int RPrtStHarRowMEM7 = 2131100203;
			
			// aapt resource value: 0x7f06022c
			public const int RPrtTefatTutarRowMEM1 = 2131100204;
			
			// aapt resource value: 0x7f06022d
			public const int RPrtTefatTutarRowMEM2 = 2131100205;
			
			// aapt resource value: 0x7f06022e
			public const int RPrtTefatTutarRowMEM3 = 2131100206;
			
			// aapt resource value: 0x7f06022f
			public const int RPrtTefatTutarRowMEM4 = 2131100207;
			
			// aapt resource value: 0x7f060230
			public const int RPrtTefatTutarRowMEM5 = 2131100208;
			
			// aapt resource value: 0x7f060231
			public const int RPrtTefatTutarRowMEM6 = 2131100209;
			
			// aapt resource value: 0x7f060232
			public const int RPrtTefatTutarRowMEM7 = 2131100210;
			
			// aapt resource value: 0x7f060233
			public const int RPrtTefatTutarRowMEM8 = 2131100211;
			
			// aapt resource value: 0x7f060234
			public const int RPrtTefatTutarRowMEM9 = 2131100212;
			
			// aapt resource value: 0x7f060235
			public const int SGirBelgeRowCode = 2131100213;
			
			// aapt resource value: 0x7f060236
			public const int SGirBelgeRowMiktar = 2131100214;
			
			// aapt resource value: 0x7f060237
			public const int SGirBelgeRowPrice = 2131100215;
			
			// aapt resource value: 0x7f060238
			public const int SGirBelgeRowSiparisMiktar = 2131100216;
			
			// aapt resource value: 0x7f060239
			public const int Sip_Kalem_btn_altkalem = 2131100217;
			
			// aapt resource value: 0x7f06023a
			public const int Sip_Kalem_Btn_Ara_BarkodT = 2131100218;
			
			// aapt resource value: 0x7f06023b
			public const int Sip_Kalem_Btn_AraT = 2131100219;
			
			// aapt resource value: 0x7f06023c
			public const int Sip_Kalem_Btn_AraT_zhizli = 2131100220;
			
			// aapt resource value: 0x7f06023d
			public const int Sip_Kalem_Btn_filtre = 2131100221;
			
			// aapt resource value: 0x7f06023e
			public const int Sip_Kalem_Btn_filtre_zhizli = 2131100222;
			
			// aapt resource value: 0x7f06023f
			public const int Sip_Kalem_Btn_Geri = 2131100223;
			
			// aapt resource value: 0x7f060240
			public const int Sip_Kalem_Btn_Geri_zhizli = 2131100224;
			
			// aapt resource value: 0x7f060241
			public const int Sip_Kalem_Btn_Kapat = 2131100225;
			
			// aapt resource value: 0x7f060242
			public const int Sip_Kalem_Btn_Kapat_zhizli = 2131100226;
			
			// aapt resource value: 0x7f060243
			public const int Sip_Kalem_Btn_Sepet = 2131100227;
			
			// aapt resource value: 0x7f060244
			public const int Sip_Kalem_Btn_SepetKapat = 2131100228;
			
			// aapt resource value: 0x7f060245
			public const int Sip_Kalem_Btn_SepetP = 2131100229;
			
			// aapt resource value: 0x7f060246
			public const int Sip_Kalem_btn_tavan = 2131100230;
			
			// aapt resource value: 0x7f060247
			public const int Sip_Kalem_ButceBilgiPanel = 2131100231;
			
			// aapt resource value: 0x7f060248
			public const int Sip_Kalem_chk_depo = 2131100232;
			
			// aapt resource value: 0x7f060249
			public const int Sip_Kalem_Chk_sarj = 2131100233;
			
			// aapt resource value: 0x7f06024a
			public const int Sip_Kalem_Edt_Ara = 2131100234;
			
			// aapt resource value: 0x7f06024b
			public const int Sip_Kalem_Edt_Ara_zhizli = 2131100235;
			
			// aapt resource value: 0x7f06024c
			public const int Sip_Kalem_Grd = 2131100236;
			
			// aapt resource value: 0x7f06024d
			public const int Sip_Kalem_Grd_Sepet = 2131100237;
			
			// aapt resource value: 0x7f06024e
			public const int Sip_Kalem_Grd_SepetGir = 2131100238;
			
			// aapt resource value: 0x7f06024f
			public const int Sip_Kalem_Grd_zhizli = 2131100239;
			
			// aapt resource value: 0x7f060250
			public const int Sip_Kalem_lbl_sepet = 2131100240;
			
			// aapt resource value: 0x7f060251
			public const int Sip_Kalem_lbl_sepet2 = 2131100241;
			
			// aapt resource value: 0x7f060252
			public const int Sip_Kalem_lbl_sepet3 = 2131100242;
			
			// aapt resource value: 0x7f060253
			public const int Sip_Kalem_Lbl_Toplam = 2131100243;
			
			// aapt resource value: 0x7f060254
			public const int Sip_Kalem_Lbl_Toplam_zhizli = 2131100244;
			
			// aapt resource value: 0x7f060255
			public const int Sip_Kalem_Tb = 2131100245;
			
			// aapt resource value: 0x7f060256
			public const int Sip_Kalem_Tb_zhizli = 2131100246;
			
			// aapt resource value: 0x7f060257
			public const int sipa_bdl = 2131100247;
			
			// aapt resource value: 0x7f060258
			public const int sipa_button2 = 2131100248;
			
			// aapt resource value: 0x7f060259
			public const int sipa_buttonFoto = 2131100249;
			
			// aapt resource value: 0x7f06025a
			public const int sipa_buttons = 2131100250;
			
			// aapt resource value: 0x7f06025b
			public const int sipa_buttonyeni = 2131100251;
			
			// aapt resource value: 0x7f06025c
			public const int sipa_depo = 2131100252;
			
			// aapt resource value: 0x7f06025d
			public const int sipa_fy = 2131100253;
			
			// aapt resource value: 0x7f06025e
			public const int sipa_isk = 2131100254;
			
			// aapt resource value: 0x7f06025f
			public const int sipa_isk5 = 2131100255;
			
			// aapt resource value: 0x7f060260
			public const int sipa_isk7 = 2131100256;
			
			// aapt resource value: 0x7f060261
			public const int sipa_isk8 = 2131100257;
			
			// aapt resource value: 0x7f060149
			public const int sipa_lblFoto = 2131099977;
			
			// aapt resource value: 0x7f060262
			public const int sipa_mik = 2131100258;
			
			// aapt resource value: 0x7f060263
			public const int sipa_txt1 = 2131100259;
			
			// aapt resource value: 0x7f060264
			public const int sipa_txt2 = 2131100260;
			
			// aapt resource value: 0x7f060265
			public const int splash_lblwortcomment = 2131100261;
			
			// aapt resource value: 0x7f060266
			public const int spnCariForm_Grup1 = 2131100262;
			
			// aapt resource value: 0x7f060267
			public const int spnCariForm_Grup2 = 2131100263;
			
			// aapt resource value: 0x7f060268
			public const int spnCariForm_Grup3 = 2131100264;
			
			// aapt resource value: 0x7f060269
			public const int spnCariForm_Grup4 = 2131100265;
			
			// aapt resource value: 0x7f06026a
			public const int spnCariForm_Grup5 = 2131100266;
			
			// aapt resource value: 0x7f06026b
			public const int stok_mik = 2131100267;
			
			// aapt resource value: 0x7f06026c
			public const int textView1 = 2131100268;
			
			// aapt resource value: 0x7f06026d
			public const int txtadres1 = 2131100269;
			
			// aapt resource value: 0x7f06026e
			public const int txtadres2 = 2131100270;
			
			// aapt resource value: 0x7f06026f
			public const int txtBdlSecBaslik = 2131100271;
			
			// aapt resource value: 0x7f060270
			public const int txtBdlSecBaslik2 = 2131100272;
			
			// aapt resource value: 0x7f060271
			public const int txtBdlSecBaslik3 = 2131100273;
			
			// aapt resource value: 0x7f060272
			public const int txteposta = 2131100274;
			
			// aapt resource value: 0x7f060273
			public const int txtgrup1 = 2131100275;
			
			// aapt resource value: 0x7f060274
			public const int txtgrup2 = 2131100276;
			
			// aapt resource value: 0x7f060275
			public const int txtgrup3 = 2131100277;
			
			// aapt resource value: 0x7f060276
			public const int txtgrup4 = 2131100278;
			
			// aapt resource value: 0x7f060277
			public const int txtgrup5 = 2131100279;
			
			// aapt resource value: 0x7f060278
			public const int txtharlistfirst = 2131100280;
			
			// aapt resource value: 0x7f060279
			public const int txtharlistfourth = 2131100281;
			
			// aapt resource value: 0x7f06027a
			public const int txtharlistsecond = 2131100282;
			
			// aapt resource value: 0x7f06027b
			public const int txtharlistthird = 2131100283;
			
			// aapt resource value: 0x7f06027c
			public const int txthelpmenulistname = 2131100284;
			
			// aapt resource value: 0x7f06027d
			public const int txtilce = 2131100285;
			
			// aapt resource value: 0x7f06027e
			public const int txtinfolistfirst = 2131100286;
			
			// aapt resource value: 0x7f06027f
			public const int txtinfolistsecond = 2131100287;
			
			// aapt resource value: 0x7f060280
			public const int txtkisaunvan = 2131100288;
			
			// aapt resource value: 0x7f060281
			public const int txtm2 = 2131100289;
			
			// aapt resource value: 0x7f060282
			public const int txtpicklistname = 2131100290;
			
			// aapt resource value: 0x7f060283
			public const int txtspinner = 2131100291;
			
			// aapt resource value: 0x7f060284
			public const int txtsubeno = 2131100292;
			
			// aapt resource value: 0x7f060285
			public const int txttel = 2131100293;
			
			// aapt resource value: 0x7f060286
			public const int txtunvan = 2131100294;
			
			// aapt resource value: 0x7f060287
			public const int txtvd = 2131100295;
			
			// aapt resource value: 0x7f060288
			public const int txtvn = 2131100296;
			
			// aapt resource value: 0x7f060289
			public const int uiAd = 2131100297;
			
			// aapt resource value: 0x7f06028a
			public const int uiAltCode = 2131100298;
			
			// aapt resource value: 0x7f06028b
			public const int uiEkAlanEtiketInfo = 2131100299;
			
			// aapt resource value: 0x7f06028c
			public const int uiFirmCode = 2131100300;
			
			// aapt resource value: 0x7f06028d
			public const int uiImg = 2131100301;
			
			// aapt resource value: 0x7f06028e
			public const int uiKod = 2131100302;
			
			// aapt resource value: 0x7f06028f
			public const int uiUstCode = 2131100303;
			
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
			
			// aapt resource value: 0x7f030031
			public const int BaseListElement = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int BelgeYakalaRow = 2130903090;
			
			// aapt resource value: 0x7f030033
			public const int CariOzellikListContent = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int Dialog_BdlSec = 2130903092;
			
			// aapt resource value: 0x7f030035
			public const int dialogLayout = 2130903093;
			
			// aapt resource value: 0x7f030036
			public const int dlg_kalemgrup = 2130903094;
			
			// aapt resource value: 0x7f030037
			public const int Form_KalemDetay = 2130903095;
			
			// aapt resource value: 0x7f030038
			public const int FormBelge = 2130903096;
			
			// aapt resource value: 0x7f030039
			public const int FormServis = 2130903097;
			
			// aapt resource value: 0x7f03003a
			public const int FormTah = 2130903098;
			
			// aapt resource value: 0x7f03003b
			public const int FormZiyaret = 2130903099;
			
			// aapt resource value: 0x7f03003c
			public const int h_list = 2130903100;
			
			// aapt resource value: 0x7f03003d
			public const int help_haritalist = 2130903101;
			
			// aapt resource value: 0x7f03003e
			public const int help_infolist = 2130903102;
			
			// aapt resource value: 0x7f03003f
			public const int help_picklist = 2130903103;
			
			// aapt resource value: 0x7f030040
			public const int help_spinner = 2130903104;
			
			// aapt resource value: 0x7f030041
			public const int HizliSipRow = 2130903105;
			
			// aapt resource value: 0x7f030042
			public const int InfoListContent = 2130903106;
			
			// aapt resource value: 0x7f030043
			public const int keyboardinputlayout = 2130903107;
			
			// aapt resource value: 0x7f030044
			public const int main_menu_list = 2130903108;
			
			// aapt resource value: 0x7f030045
			public const int main_splash = 2130903109;
			
			// aapt resource value: 0x7f030046
			public const int MainSayfasi = 2130903110;
			
			// aapt resource value: 0x7f030047
			public const int MusBilgiForm = 2130903111;
			
			// aapt resource value: 0x7f03000b
			public const int musInfo = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int MusList = 2130903052;
			
			// aapt resource value: 0x7f030048
			public const int MusRehberi = 2130903112;
			
			// aapt resource value: 0x7f030049
			public const int my_spinner_item = 2130903113;
			
			// aapt resource value: 0x7f03000e
			public const int NotAl = 2130903054;
			
			// aapt resource value: 0x7f03004a
			public const int RP_ASip_Form = 2130903114;
			
			// aapt resource value: 0x7f03004b
			public const int RP_ASipListContent = 2130903115;
			
			// aapt resource value: 0x7f03004c
			public const int RP_CariHar_Form = 2130903116;
			
			// aapt resource value: 0x7f03004d
			public const int RP_Custom_Form = 2130903117;
			
			// aapt resource value: 0x7f03004e
			public const int RP_StHar_Form = 2130903118;
			
			// aapt resource value: 0x7f03004f
			public const int RPrtCariHarRow = 2130903119;
			
			// aapt resource value: 0x7f030050
			public const int RPrtStHarRow = 2130903120;
			
			// aapt resource value: 0x7f030051
			public const int RPrtTefatTutarRow = 2130903121;
			
			// aapt resource value: 0x7f030052
			public const int SepetGirRow = 2130903122;
			
			// aapt resource value: 0x7f030053
			public const int SimpleSpinnerItem = 2130903123;
			
			// aapt resource value: 0x7f030054
			public const int sip_kalem_liste_ixvono = 2130903124;
			
			// aapt resource value: 0x7f030055
			public const int sip_kalem_sepetgir_liste_ixvono = 2130903125;
			
			// aapt resource value: 0x7f030056
			public const int sip_kalem_sepetsec_liste_ixvono = 2130903126;
			
			// aapt resource value: 0x7f030057
			public const int SipaRow = 2130903127;
			
			// aapt resource value: 0x7f030058
			public const int SpinnerItem = 2130903128;
			
			// aapt resource value: 0x7f030059
			public const int support_simple_spinner_dropdown_item = 2130903129;
			
			// aapt resource value: 0x7f03001b
			public const int YeniNokta = 2130903067;
			
			// aapt resource value: 0x7f03005a
			public const int Zquickorder_kalem_liste_ixvono = 2130903130;
			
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
			
			// aapt resource value: 0x7f050003
			public const int FullHeightDialog = 2131034115;
			
			// aapt resource value: 0x7f050004
			public const int Theme_NoTitleBar = 2131034116;
			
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
