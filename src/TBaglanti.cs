using Android.Widget;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;
using Android.App;
using Android.OS;
using Android.Content;
using String = System.String;
using Exception = System.Exception; 

namespace MelmeFen
{
    public class TBaglanti
    {
        #region "cevik"
        public bool globalwait=false;
        public String SirketKod;
        public String SirketTanim;
        /// <summary>
        /// Placed into SQL unquoted, as a number.
        /// </summary>
        public Int32 SubeKod;
        public String AracKod;
        public String HHKod;

        public ArrayList KosulTipList;
        public ArrayList KosulList;
        public String Doviz;
        /// <summary>
        /// Starts empty, so it is never null even when no default currency is found.
        /// </summary>
        public String DovizEk = "";
        public String RotaKod = "";

        public List<int> lstapplied = new List<int>();

        public Boolean iskalemgirbtn;
        public Boolean istimerset;
        public DateTime basTar;

        private act_main _activity;
        public act_main activity
        {
            get
            {
                return _activity;
            }
        }

        private SqliteConnection sqlConn;
        public SqliteConnection SqlConn
        {
            get
            {
                return sqlConn;
            }
        }
        private String baglantiStr;
        public String BaglantiStr
        {
            get
            {
                return baglantiStr;
            }
        }

        TParametre parametre;
        public String SepetKod = "";

        public ArrayList memRotaList;
        public ArrayList memOzelKod;
        public ArrayList memBarDizayn;

        public string lastAdisCari = "";

        public ArrayList memSarj;
        public ArrayList memKosulDetayGl;
        public ArrayList memKosulDetay;
        public ArrayList memOzelGrp;
        public List<DataListItem> memKrediG;

        public Boolean isFiyatMusOzel;
        public Boolean isFiyatMusGrupOzel;
        public Boolean isFiyatFyGrup;
        public Boolean isFiyatFyListe;
        public Boolean isKdvMusOzel;
        public Boolean isKdvGrup;
        public Boolean isFiyatIndeks;
        public Boolean isZiyaret;

        public Boolean isSiparisGonder;
        public Boolean isIrsaliyeGonder;
        public Boolean isFaturaGonder;
        public Boolean isAFaturaGonder;
        public Boolean isAIrsaliyeGonder;

        public ArrayList alokasyonList;
        public ArrayList kosulVadeList;

        public String GrupKod;
        public String GrupAd;
        public Int32 GrupNo;
        public String ZiyaretId;

        public ArrayList memYasakList;

        public TParametre Parametre
        {
            get
            {
                return parametre;
            }
        }

        public void TransactionBaslat()
        {


        }

        public void TransactionBitir()
        {


        }

        public void CommitTransaction()
        {


        }
        #endregion

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal; for example
        /// a'b becomes a''b, and null becomes an empty string. Every text value built into a query
        /// in this class goes through this.
        /// </summary>
        private static String SqlMetin(object deger)
        {
            return deger == null ? "" : deger.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Builds the connection from TDatabase's name but leaves it closed; callers open it
        /// through Conn_Ac. The constructor also loads the default currency and the local
        /// parameters, and swallows failures from both, so neither step makes construction throw.
        /// </summary>
        public TBaglanti(act_main pactivity)
        {
            _activity = pactivity;

            SirketKod = "";
            SubeKod = 0;
            ZiyaretId = "";

            TDatabase dtbs = new TDatabase();

            baglantiStr = "Data Source = " + dtbs.DatabaseName;
                sqlConn = new SqliteConnection(baglantiStr);

            KosulTipList = new ArrayList();
            KosulList = new ArrayList();
            kosulVadeList = new ArrayList();
            alokasyonList = new ArrayList();
            memYasakList = new ArrayList();
            memKrediG = new List<DataListItem>();

            dtbs = null;
            // The currency read runs only when dnpceAndr.db3 exists in the personal folder.
            // Otherwise Doviz stays null, while DovizEk keeps its initial empty string.
            var personalFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            var dbPath = System.IO.Path.Combine(personalFolder, "dnpceAndr.db3");
            if (System.IO.File.Exists(dbPath))
                try
                {
                    // Set before opening, so a failed open or a missing default-currency row
                    // leaves Doviz empty rather than null.
                    Doviz = "";
                    sqlConn.Open();
                    TSorgu Srg = new TSorgu(this);

                    Srg.Sorgu_Ac("SELECT Doviz, AltBirim FROM TblDoviz WHERE IsVarsayilan=1");
                    if (Srg.Kayit_Sonraki())
                    {
                        Doviz = Srg.Kayit_Deger("Doviz").ToString();
                        DovizEk = Srg.Kayit_Deger("AltBirim").ToString();
                    }

                    Srg.Kapat();
                    Srg.Dispose();
                    Srg = null;

                    sqlConn.Close();
                }
                catch (Exception)
                {
                    sqlConn.Close();
                }

            // Created outside the file check, so Parametre is set after construction even when the
            // local parameters fail to load.
            parametre = new TParametre(this);
            try
            {
                parametre.Al_LokalParametreler();
            }
            catch
            {
                // ignored
            }

        }

        ~TBaglanti()
        {
        }

        /// <summary>
        /// Empties and nulls the cached lists, then closes and disposes the connection.
        /// Doldur_YasakList and Al_HangiKosullarVar use lists set to null here, so they need fresh
        /// lists before being called again. Calling Dispose twice does no harm, because every step
        /// checks for null.
        /// </summary>
        public void Dispose()
        {
            if (memRotaList != null)
            {
                memRotaList.Clear();
                memRotaList = null;
            }
            if (KosulList != null)
            {
                KosulList.Clear();
                KosulList = null;
            }
            if (KosulTipList != null)
            {
                KosulTipList.Clear();
                KosulTipList = null;
            }
            if (memOzelKod != null)
            {
                memOzelKod.Clear();
                memOzelKod = null;
            }
            if (kosulVadeList != null)
            {
                kosulVadeList.Clear();
                kosulVadeList = null;
            }
            if (alokasyonList != null)
            {
                alokasyonList.Clear();
                alokasyonList = null;
            }
            if (parametre != null)
            {
                parametre = null;
            }

            if (memYasakList != null)
            {
                for (var i = 0; i < memYasakList.Count; i++)
                {
                    if (memYasakList[i] != null)
                    {
                        memYasakList[i] = null;
                    }
                }
                memYasakList.Clear();
            }
            memYasakList = null;

            if (memKosulDetay != null)
            {
                for (var i = 0; i < memKosulDetay.Count; i++)
                {
                    if (memKosulDetay[i] != null)
                    {
                        memKosulDetay[i] = null;
                    }
                }
                memKosulDetay.Clear();
            }
            memKosulDetay = null;

            if (memKosulDetayGl != null)
            {
                for (var i = 0; i < memKosulDetayGl.Count; i++)
                {
                    if (memKosulDetayGl[i] != null)
                    {
                        memKosulDetayGl[i] = null;
                    }
                }
                memKosulDetayGl.Clear();
            }
            memKosulDetayGl = null;

            if (memOzelGrp != null)
            {
                for (var i = 0; i < memOzelGrp.Count; i++)
                {
                    if (memOzelGrp[i] != null)
                    {
                        memOzelGrp[i] = null;
                    }
                }
                memOzelGrp.Clear();
            }
            memOzelGrp = null;

            // Closed before disposing. Conn_Kapat does nothing when the connection is already
            // null.
            Conn_Kapat();
            if (sqlConn != null)
            {
                sqlConn.Dispose();
            }
            sqlConn = null;
        }
        /// <summary>
        /// Does nothing after Dispose, when the connection is null.
        /// </summary>
        public void Conn_Ac()
        {
            if (sqlConn != null)
            {
                sqlConn.Open();
            }
        }
        public void Conn_Kapat()
        {
            if (sqlConn != null)
            {
                sqlConn.Close();
            }
        }

        public void Doldur_YasakList(TCari pCari)
        {
            try
            {
                Int32 i;
                // The previous customer's bans are dropped first, so the list holds only matches
                // for pCari. This needs memYasakList to be non-null, which holds from construction
                // until Dispose.
                for (i = 0; i < memYasakList.Count; i++)
                {
                    memYasakList[i] = null;
                }
                memYasakList.Clear();
                memYasakList = null;

                memYasakList = new ArrayList();

                TSorgu Srg = new TSorgu(this);
                // A ban applies when its row targets all customers (CariAlan 'CariKod' with
                // CariDeger '-1'), this customer's own code, or any of its ten group codes. A null
                // group code is sent as an empty string, so it matches rows whose CariDeger is
                // empty.
                String sorgu = "SELECT StokAlan,StokDeger FROM TblPlasYasak " + " WHERE " + "    (       ( CariAlan = 'CariKod' AND CariDeger = '-1')" + "    OR ( CariAlan = 'CariKod' AND CariDeger = '" + SqlMetin(pCari.CariKod) + "')" + "    OR ( CariAlan = 'Grup1Kod' AND CariDeger = '" + SqlMetin(pCari.Grup1Kod) + "')" + "   OR ( CariAlan = 'Grup2Kod' AND CariDeger = '" + SqlMetin(pCari.Grup2Kod) + "')" + "   OR ( CariAlan = 'Grup3Kod' AND CariDeger = '" + SqlMetin(pCari.Grup3Kod) + "')" + "   OR ( CariAlan = 'Grup4Kod' AND CariDeger = '" + SqlMetin(pCari.Grup4Kod) + "')" + "   OR ( CariAlan = 'Grup5Kod' AND CariDeger = '" + SqlMetin(pCari.Grup5Kod) + "')" + "   OR ( CariAlan = 'Grup6Kod' AND CariDeger = '" + SqlMetin(pCari.Grup6Kod) + "')" + "   OR ( CariAlan = 'Grup7Kod' AND CariDeger = '" + SqlMetin(pCari.Grup7Kod) + "')" + "   OR ( CariAlan = 'Grup8Kod' AND CariDeger = '" + SqlMetin(pCari.Grup8Kod) + "')" + "   OR ( CariAlan = 'Grup9Kod' AND CariDeger = '" + SqlMetin(pCari.Grup9Kod) + "')" + "   OR ( CariAlan = 'Grup10Kod' AND CariDeger = '" + SqlMetin(pCari.Grup10Kod) + "')" + "   ) ";
                Srg.Sorgu_Ac(sorgu);
                Boolean Dr = Srg.Kayit_Sonraki();
                while (Dr)
                {
                    TYasak item = new TYasak();
                    item.StokAlan = Srg.Kayit_Deger("StokAlan").ToString();
                    item.StokDeger = Srg.Kayit_Deger("StokDeger").ToString();
                    memYasakList.Add(item);
                     Dr = Srg.Kayit_Sonraki();
                }
                Srg.Kapat();
                Srg.Dispose();
                Srg = null;
            }
            catch (Exception ac)
            { 
                // Errors are shown to the user and not rethrown, so the list can be left empty or
                // partly filled.
                TGenelFuncs.Goster_HataMsg(ac.Message, "Doldur_YasakList", this);
            }
            // Runs whether or not the load failed.
            System.GC.Collect();
        }

        public void Al_IlkStokGrup()
        {
            try
            {
                GrupKod = "";
                GrupAd = "";

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public void Doldur_KosulList()
        {
            try
            {
                if (KosulList == null)
                {
                    KosulList = new ArrayList();
                }
                // Both lists are rebuilt from scratch on every call; a null list is recreated
                // rather than causing a failure.
                KosulList.Clear();
                if (KosulTipList == null)
                {
                    KosulTipList = new ArrayList();
                }
                KosulTipList.Clear();

                TSorgu Srg = new TSorgu(this);
                // Ordered by Oncelik ascending, so position in KosulList is priority order with
                // the lowest Oncelik first.
                Srg.Sorgu_Ac("SELECT O.KosulKod,O.CariAlanTip,O.StokAlanTip," + " O.BelgeAlanTip,O.IsCariAlan,O.IsStokAlan,O.IsBelgeAlan," + " O.CariAlan, O.StokAlan, O.BelgeAlan " + " FROM TblKosul O " + " WHERE SirketKod = '" + SqlMetin(SirketKod) + "' ORDER BY O.Oncelik ASC " + " ");
                TKosul item = null;
                Boolean Dr;

                Dr = Srg.Kayit_Sonraki();
                while (Dr)
                {
                    item = new TKosul();
                    item.KosulKod = Srg.Kayit_Deger("KosulKod").ToString();
                    item.CariAlan = Srg.Kayit_Deger("CariAlan").ToString();
                    item.StokAlan = Srg.Kayit_Deger("StokAlan").ToString();
                    item.BelgeAlan = Srg.Kayit_Deger("BelgeAlan").ToString();
                    item.CariAlanTip = Srg.Kayit_Deger("CariAlanTip").ToString();
                    item.StokAlanTip = Srg.Kayit_Deger("StokAlanTip").ToString();
                    item.BelgeAlanTip = Srg.Kayit_Deger("BelgeAlanTip").ToString();
                    item.IsCariAlan = Convert.ToBoolean(Srg.Kayit_Deger("IsCariAlan"));
                    item.IsStokAlan = Convert.ToBoolean(Srg.Kayit_Deger("IsStokAlan"));
                    item.IsBelgeAlan = Convert.ToBoolean(Srg.Kayit_Deger("IsBelgeAlan"));
                    KosulList.Add(item);
                      Dr = Srg.Kayit_Sonraki();
                }
                Srg.Kapat();

                TKosulTip itemTip = null;
                // KosulTipList follows Sira order.
                Srg.Sorgu_Ac("SELECT * FROM TblKosulTip " + " WHERE SirketKod = '" + SqlMetin(SirketKod) + "' ORDER BY Sira");
               Dr = Srg.Kayit_Sonraki();
                while (Dr)
                {
                    itemTip = new TKosulTip();
                    itemTip.Kod = Srg.Kayit_Deger("Kod").ToString();
                    itemTip.OY = Srg.Kayit_Deger("OY").ToString();
                    itemTip.Sira = Convert.ToInt32(Srg.Kayit_Deger("Sira"));
                    itemTip.IsGenel = Convert.ToBoolean(Srg.Kayit_Deger("IsGenel"));
                    itemTip.IsKilit = Convert.ToBoolean(Srg.Kayit_Deger("IsKilit"));
                    itemTip.IsKotaHaric = Convert.ToBoolean(Srg.Kayit_Deger("IsKotaHaric"));
                    itemTip.IsNetHesap = Convert.ToBoolean(Srg.Kayit_Deger("IsNetHesap"));
                    itemTip.IsMerkez = Convert.ToBoolean(Srg.Kayit_Deger("IsMerkez"));
                    KosulTipList.Add(itemTip);
                    Dr = Srg.Kayit_Sonraki();
                }
                Srg.Kapat();
                Srg.Dispose();
                Srg = null;
            }
            catch (Exception ex)
            {
                // Rethrows with only the message, so the original exception type and stack trace
                // are not carried along.
                throw new Exception(ex.Message);
            }

        }

        /// <summary>
        /// Each price or tax flag becomes true when at least one matching row exists; only the
        /// first row is read. KosulTipList must already be filled by Doldur_KosulList, because each
        /// type in it receives its own list of condition codes.
        /// </summary>
        public void Al_HangiKosullarVar()
        {
            isFiyatMusOzel = false;
            isFiyatMusGrupOzel = false;
            kosulVadeList.Clear();
            isFiyatFyGrup = false;
            isFiyatFyListe = false;
            isKdvGrup = false;
            isKdvMusOzel = false;
            isFiyatIndeks = false;
            // When EkParam contains SYRADEX, the flags and per-type code lists are read without a
            // SubeKod filter. In that case memKosulDetay, memKosulDetayGl and memOzelGrp are not
            // loaded and keep whatever they held before, or null if never loaded. Parametre and
            // its EkParam must be non-null here.
            if (parametre.EkParam.IndexOf("SYRADEX") == -1)
            {
                TSorgu Srg = new TSorgu(this);
                Srg.Sorgu_Ac("SELECT Fiyat FROM TblFiyatDetay WHERE Tip = 'M' AND SirketKod ='" + SqlMetin(SirketKod) + "' AND SubeKod = " + SubeKod);
                if (Srg.Kayit_Sonraki())
                {
                    isFiyatMusOzel = true;
                }
                Srg.Kapat();
                Srg.Sorgu_Ac("SELECT Fiyat FROM TblFiyatDetay WHERE Tip = 'O' AND SirketKod ='" + SqlMetin(SirketKod) + "' AND SubeKod = " + SubeKod);
                if (Srg.Kayit_Sonraki())
                {
                    isFiyatMusGrupOzel = true;
                }
                Srg.Kapat();
                Srg.Sorgu_Ac("SELECT Fiyat FROM TblFiyatDetay WHERE Tip = 'G' AND SirketKod ='" + SqlMetin(SirketKod) + "' AND SubeKod = " + SubeKod);
                if (Srg.Kayit_Sonraki())
                {
                    isFiyatFyGrup = true;
                }
                Srg.Kapat();
                Srg.Sorgu_Ac("SELECT Fiyat FROM TblFiyatDetay WHERE Tip = 'L' AND SirketKod ='" + SqlMetin(SirketKod) + "' AND SubeKod = " + SubeKod);
                if (Srg.Kayit_Sonraki())
                {
                    isFiyatFyListe = true;
                }
                Srg.Kapat();
                Srg.Sorgu_Ac("SELECT Fiyat FROM TblFiyatDetay WHERE Tip = 'N' AND SirketKod ='" + SqlMetin(SirketKod) + "' AND SubeKod = " + SubeKod);
                if (Srg.Kayit_Sonraki())
                {
                    isKdvMusOzel = true;
                }
                Srg.Kapat();
                Srg.Sorgu_Ac("SELECT Fiyat FROM TblFiyatDetay WHERE Tip = 'K' AND SirketKod ='" + SqlMetin(SirketKod) + "' AND SubeKod = " + SubeKod);
                if (Srg.Kayit_Sonraki())
                {
                    isKdvGrup = true;
                }
                Srg.Kapat();
                Srg.Sorgu_Ac("SELECT Kod FROM TblFiyatIndeks WHERE SirketKod ='" + SqlMetin(SirketKod) + "' AND SubeKod = " + SubeKod);
                if (Srg.Kayit_Sonraki())
                {
                    isFiyatIndeks = true;
                }
                Srg.Kapat();

                TKosulTip tip = null;

                // Each condition type gets the distinct condition codes that have detail rows for
                // it in this company and branch, lowest Oncelik first.
                for (int i = 0; i < KosulTipList.Count; i++)
                {
                    tip = (TKosulTip)KosulTipList[i];
                    if (tip.kosulList == null)
                    {
                        tip.kosulList = new ArrayList();
                    }
                    tip.kosulList.Clear();
                    Srg.Sorgu_Ac("SELECT KD.KosulKod,K.Oncelik FROM TblKosulDetay KD, TblKosul K " + " WHERE KD.SirketKod = '" + SqlMetin(SirketKod) + "' " + "   AND KD.SubeKod = " + SubeKod + "   AND KD.KosulTipKod = '" + SqlMetin(tip.Kod) + "' " + "   AND K.KosulKod = KD.KosulKod  " + "   AND K.SirketKod = KD.SirketKod " + "   GROUP BY KD.KosulKod,K.Oncelik " + "   ORDER BY K.Oncelik " + " ");
                    while (Srg.Kayit_Sonraki())
                    {
                        tip.kosulList.Add(Srg.Kayit_Deger("KosulKod").ToString());
                    }
                    Srg.Kapat();
                }

                // Appends each KosulKod that has payment-term rows, one entry per code.
                Srg.Sorgu_Ac("SELECT KosulKod FROM TblVade " + " WHERE SirketKod = '" + SqlMetin(SirketKod) + "' " + " GROUP BY KosulKod");
                while (Srg.Kayit_Sonraki())
                {
                    kosulVadeList.Add(Srg.Kayit_Deger("KosulKod").ToString());
                }
                Srg.Kapat();

                // The old list is emptied before it is replaced, so anyone still holding the old
                // reference sees it empty.
                if (memKosulDetay != null)
                {
                    memKosulDetay.Clear();
                    memKosulDetay = null;
                }
                memKosulDetay = new ArrayList();
                Srg.Sorgu_Ac("SELECT * FROM TblKosulDetay " + " WHERE SirketKod = '" + SqlMetin(SirketKod) + "'");
                while (Srg.Kayit_Sonraki())
                {
                    TKosulDetay item = new TKosulDetay();
                    item.Id = Convert.ToInt32(Srg.Kayit_Deger("IskId"));
                    item.IsGelismis = Convert.ToBoolean(Srg.Kayit_Deger("IsGelismis"));
                    item.Kat1 = Convert.ToDouble(Srg.Kayit_Deger("KatOran_1"));
                    item.Kat2 = Convert.ToDouble(Srg.Kayit_Deger("KatOran_2"));
                    item.Kat3 = Convert.ToDouble(Srg.Kayit_Deger("KatOran_3"));
                    item.Kat4 = Convert.ToDouble(Srg.Kayit_Deger("KatOran_4"));
                    item.Oran = Convert.ToDouble(Srg.Kayit_Deger("IskOran"));
                    item.PIsk1 = Convert.ToString(Srg.Kayit_Deger("PIskTip1"));
                    item.PIsk2 = Convert.ToString(Srg.Kayit_Deger("PIskTip2"));
                    item.PIsk3 = Convert.ToString(Srg.Kayit_Deger("PIskTip3"));
                    item.PIsk4 = Convert.ToString(Srg.Kayit_Deger("PIskTip4"));
                    item.PIsk5 = Convert.ToString(Srg.Kayit_Deger("PIskTip5"));
                    item.PIsk6 = Convert.ToString(Srg.Kayit_Deger("PIskTip6"));
                    item.PIsk7 = Convert.ToString(Srg.Kayit_Deger("PIskTip7"));
                    item.PIsk8 = Convert.ToString(Srg.Kayit_Deger("PIskTip8"));
                    item.PIsk9 = Convert.ToString(Srg.Kayit_Deger("PIskTip9"));
                    item.PIsk10 = Convert.ToString(Srg.Kayit_Deger("PIskTip10"));
                    item.PIsk11 = Convert.ToString(Srg.Kayit_Deger("PIskTip11"));
                    item.PIsk12 = Convert.ToString(Srg.Kayit_Deger("PIskTip12"));
                    memKosulDetay.Add(item);
                }
                Srg.Kapat();

                if (memKosulDetayGl != null)
                {
                    memKosulDetayGl.Clear();
                    memKosulDetayGl = null;
                }
                memKosulDetayGl = new ArrayList();

                // Sorted by Minm descending, so entries run from the highest lower bound down,
                // e.g. Minm 100, then 50, then 0.
                Srg.Sorgu_Ac("SELECT * FROM TblKosulDetayGl " + " WHERE SirketKod = '" + SqlMetin(SirketKod) + "' ORDER BY Minm DESC ");
                while (Srg.Kayit_Sonraki())
                {
                    TKosulDetayGl item = new TKosulDetayGl();
                    item.Deger = Convert.ToDouble(Srg.Kayit_Deger("Deger"));
                    item.Kod = Convert.ToString(Srg.Kayit_Deger("Kod"));
                    item.KVTip = Convert.ToInt32(Srg.Kayit_Deger("KVTip"));
                    item.Max = Convert.ToDouble(Srg.Kayit_Deger("Maxm"));
                    item.MaxKat = Convert.ToDouble(Srg.Kayit_Deger("MaxKat"));
                    item.Min = Convert.ToDouble(Srg.Kayit_Deger("Minm"));
                    item.RefId = Convert.ToInt32(Srg.Kayit_Deger("RefId"));
                    item.StokTip = Convert.ToInt32(Srg.Kayit_Deger("StokTip"));
                    item.IskId = Convert.ToInt32(Srg.Kayit_Deger("IskId"));
                    item.Birim = Convert.ToInt32(Srg.Kayit_Deger("Birim"));
                    item.KosBag = Convert.ToInt32(Srg.Kayit_Deger("KosBag"));
                    item.VerBag = Convert.ToInt32(Srg.Kayit_Deger("VerBag"));
                    item.Id = Convert.ToInt32(Srg.Kayit_Deger("Id"));
                    item.Hedef = Convert.ToDouble(Srg.Kayit_Deger("Hedef"));

                    // Tip letters map as X=0, K=1, V=2. Any other letter leaves item.Tip as the
                    // new object holds it.
                    if (Srg.Kayit_Deger("Tip").ToString() == "X")
                    {
                        item.Tip = 0;
                    }
                    else if (Srg.Kayit_Deger("Tip").ToString() == "K")
                    {
                        item.Tip = 1;
                    }
                    else if (Srg.Kayit_Deger("Tip").ToString() == "V")
                    {
                        item.Tip = 2;
                    }
                    memKosulDetayGl.Add(item);
                }
                Srg.Kapat();

                if (memOzelGrp != null)
                {
                    memOzelGrp.Clear();
                    memOzelGrp = null;
                }
                memOzelGrp = new ArrayList();
                Srg.Sorgu_Ac("SELECT Kod,DKod,Miktar,Tip FROM TblOzelGrp " + " WHERE SirketKod = '" + SqlMetin(SirketKod) + "'");
                while (Srg.Kayit_Sonraki())
                {
                    TOzelGrp item = new TOzelGrp();
                    item.DKod = Convert.ToString(Srg.Kayit_Deger("DKod"));
                    item.Kod = Convert.ToString(Srg.Kayit_Deger("Kod"));
                    item.Miktar = Convert.ToDouble(Srg.Kayit_Deger("Miktar"));
                    item.Tip = Convert.ToInt32(Srg.Kayit_Deger("Tip"));
                    memOzelGrp.Add(item);
                }
                Srg.Kapat();

                if (Srg != null)
                {
                    Srg.Dispose();
                }
                Srg = null;
            }
            else
            {
                TSorgu Src = new TSorgu(this);
                Src.Sorgu_Ac("SELECT Fiyat FROM TblFiyatDetay WHERE Tip = 'M' AND SirketKod ='" + SqlMetin(SirketKod) + "'");
                if (Src.Kayit_Sonraki())
                {
                    isFiyatMusOzel = true;
                }
                Src.Kapat();
                Src.Sorgu_Ac("SELECT Fiyat FROM TblFiyatDetay WHERE Tip = 'O' AND SirketKod ='" + SqlMetin(SirketKod) + "'");
                if (Src.Kayit_Sonraki())
                {
                    isFiyatMusGrupOzel = true;
                }
                Src.Kapat();
                Src.Sorgu_Ac("SELECT Fiyat FROM TblFiyatDetay WHERE Tip = 'G' AND SirketKod ='" + SqlMetin(SirketKod) + "'");
                if (Src.Kayit_Sonraki())
                {
                    isFiyatFyGrup = true;
                }
                Src.Kapat();
                Src.Sorgu_Ac("SELECT Fiyat FROM TblFiyatDetay WHERE Tip = 'L' AND SirketKod ='" + SqlMetin(SirketKod) + "'");
                if (Src.Kayit_Sonraki())
                {
                    isFiyatFyListe = true;
                }
                Src.Kapat();
                Src.Sorgu_Ac("SELECT Fiyat FROM TblFiyatDetay WHERE Tip = 'N' AND SirketKod ='" + SqlMetin(SirketKod) + "'");
                if (Src.Kayit_Sonraki())
                {
                    isKdvMusOzel = true;
                }
                Src.Kapat();
                Src.Sorgu_Ac("SELECT Fiyat FROM TblFiyatDetay WHERE Tip = 'K' AND SirketKod ='" + SqlMetin(SirketKod) + "'");
                if (Src.Kayit_Sonraki())
                {
                    isKdvGrup = true;
                }
                Src.Kapat();
                Src.Sorgu_Ac("SELECT Kod FROM TblFiyatIndeks WHERE SirketKod ='" + SqlMetin(SirketKod) + "'");
                if (Src.Kayit_Sonraki())
                {
                    isFiyatIndeks = true;
                }
                Src.Kapat();

                TKosulTip tip = null;
                for (int i = 0; i < KosulTipList.Count; i++)
                {
                    tip = (TKosulTip)KosulTipList[i];
                    if (tip.kosulList == null)
                    {
                        tip.kosulList = new ArrayList();
                    }
                    tip.kosulList.Clear();
                    // Same as the branch above but without the branch filter and without Oncelik
                    // ordering, so codes arrive in GROUP BY order.
                    Src.Sorgu_Ac("SELECT KosulKod FROM TblKosulDetay " + " WHERE SirketKod = '" + SqlMetin(SirketKod) + "' " + "   AND KosulTipKod = '" + SqlMetin(tip.Kod) + "' " + " GROUP BY KosulKod");
                    while (Src.Kayit_Sonraki())
                    {
                        tip.kosulList.Add(Src.Kayit_Deger("KosulKod").ToString());
                    }
                    Src.Kapat();
                }

                Src.Sorgu_Ac("SELECT KosulKod FROM TblVade " + " WHERE SirketKod = '" + SqlMetin(SirketKod) + "' " + " GROUP BY KosulKod");
                while (Src.Kayit_Sonraki())
                {
                    kosulVadeList.Add(Src.Kayit_Deger("KosulKod").ToString());
                }
                Src.Kapat();

                if (Src != null)
                {
                    Src.Dispose();
                }
                Src = null;
            }
        }

        public void Doldur_MemStokList(TBaglanti pBaglanti)
        {
            System.GC.Collect();
        }

        public void Doldur_MemRotaList()
        {
            // err records the last step reached. The catch shows it beside the message, so a
            // failure can be traced to a table or column.
            String err = "1";
            TSorgu Srg = null;
            try
            {
                if (memRotaList != null)
                {
                    memRotaList.Clear();
                    memRotaList = null;
                }
                err = "2";
                memRotaList = new ArrayList();
                TRota item = null;
                err = "2.1";
                Srg = new TSorgu(this);
                Srg.Sorgu_Ac("SELECT * FROM TblRotaPlan " + " WHERE SirketKod = '" + SqlMetin(SirketKod) +
                             "'" + "   AND SubeKod = " + SubeKod);
                err = "2.2";
                Boolean Dr;
                Dr = Srg.Kayit_Sonraki();
                while (Dr)
                {
                    err = "2.3 : " + Convert.ToString(Srg.Kayit_Deger("BasTarih"));

                    item = new TRota();
                    // BasTarih must be year-month-day text split on '-', and each part must be a
                    // plain integer. A value with a time after the day makes Convert.ToInt32
                    // throw, and the toast then shows step 2.3 with the raw value.
                    var d = Convert.ToString(Srg.Kayit_Deger("BasTarih")).Split('-');
                    var basTar1 = new DateTime(Convert.ToInt32(d[0]), Convert.ToInt32(d[1]), Convert.ToInt32(d[2]), 0,
                        0, 0);
                    item.BasTarih = basTar1;
                    err = "2.4";
                    item.KacHaftadaBir = Convert.ToInt32(Srg.Kayit_Deger("KacHaftadaBir"));
                    err = "2.5";
                    item.KacGundeBir = Convert.ToInt32(Srg.Kayit_Deger("KacGundeBir"));
                    err = "2.6";
                    item.RPlanKod = Srg.Kayit_Deger("RPlanKod").ToString();
                    err = "2.6";
                    item.IsPazartesi = Convert.ToBoolean(Srg.Kayit_Deger("IsPazartesi"));
                    err = "2.7";
                    item.IsSali = Convert.ToBoolean(Srg.Kayit_Deger("IsSali"));
                    err = "2.8";
                    item.IsCarsamba = Convert.ToBoolean(Srg.Kayit_Deger("IsCarsamba"));
                    err = "2.9";
                    item.IsPersembe = Convert.ToBoolean(Srg.Kayit_Deger("IsPersembe"));
                    err = "2.10";
                    item.IsCuma = Convert.ToBoolean(Srg.Kayit_Deger("IsCuma"));
                    err = "2.11";
                    item.IsCumartesi = Convert.ToBoolean(Srg.Kayit_Deger("IsCumartesi"));
                    err = "2.12";
                    item.IsPazar = Convert.ToBoolean(Srg.Kayit_Deger("IsPazar"));
                    err = "2.13";
                    memRotaList.Add(item);
                    err = "2.14";
                    Dr = Srg.Kayit_Sonraki();

                }
                err = "3";
                Srg.Kapat();

                if (memOzelKod != null)
                {
                    memOzelKod.Clear();
                    memOzelKod = null;
                }
                memOzelKod = new ArrayList();
                // Index 0 is always the "-Yok-" entry with an empty Kod and Sira 0. Real codes
                // follow it, sorted by their description.
                TBelgeOzelKod iOzelKod = new TBelgeOzelKod();
                iOzelKod.Kod = "";
                iOzelKod.Tanim = "-Yok-";
                iOzelKod.Sira = 0;
                memOzelKod.Add(iOzelKod);
                err = "4";
                Srg.Sorgu_Ac("SELECT * FROM TblBelgeOzelKod " + " WHERE SirketKod = '" + SqlMetin(SirketKod) + "'" + "   AND SubeKod = " + SubeKod + " ORDER BY OzelKodAcklm ");
                Dr = Srg.Kayit_Sonraki();
                while (Dr)
                {


                    TBelgeOzelKod item1 = new TBelgeOzelKod();
                    item1.Kod = Srg.Kayit_Deger("OzelKod").ToString();
                    item1.Tanim = Srg.Kayit_Deger("OzelKodAcklm").ToString();
                    item1.Sira = Convert.ToInt32(Srg.Kayit_Deger("Sira"));
                    memOzelKod.Add(item1);
                    Dr = Srg.Kayit_Sonraki();
                }
                err = "5";
                Srg.Kapat();

                if (memBarDizayn != null)
                {
                    memBarDizayn.Clear();
                    memBarDizayn = null;
                }
                memBarDizayn = new ArrayList();
                Srg.Sorgu_Ac("SELECT BarDizayn,BarKisit FROM TblBarkodTip " + " WHERE SirketKod = '" + SqlMetin(SirketKod) + "'");
                Dr = Srg.Kayit_Sonraki();
                while (Dr)
                {
                    TBarkodTip item1 = new TBarkodTip();
                    item1.BarDizayn = Srg.Kayit_Deger("BarDizayn").ToString();
                    item1.BarKisit = Srg.Kayit_Deger("BarKisit").ToString();
                    memBarDizayn.Add(item1);
                    Dr = Srg.Kayit_Sonraki();
                }
                err = "6";
                Srg.Kapat();
                if (alokasyonList != null)
                {
                    alokasyonList.Clear();

                }
                alokasyonList = null;
                alokasyonList = new ArrayList();
                err = "7";
                // Ordered by Sira. Giden is loaded beside Miktar for each allocation.
                Srg.Sorgu_Ac("SELECT * FROM TblAlakasyon " + " WHERE SirketKod = '" + SqlMetin(SirketKod) + "' ORDER BY Sira ");
                Dr = Srg.Kayit_Sonraki();
                while (Dr)
                {
                    TAlokasyon item1 = new TAlokasyon();
                    item1.Kod = Srg.Kayit_Deger("Kod").ToString();
                    item1.CariTip = Srg.Kayit_Deger("CariTip").ToString();
                    item1.CariKod = Srg.Kayit_Deger("CariKod").ToString();
                    item1.StokTip = Srg.Kayit_Deger("StokTip").ToString();
                    item1.StokKod = Srg.Kayit_Deger("StokKod").ToString();
                    item1.Miktar = Convert.ToDouble(Srg.Kayit_Deger("Miktar"));
                    item1.Giden = Convert.ToDouble(Srg.Kayit_Deger("Giden"));
                    alokasyonList.Add(item1);
                    Dr = Srg.Kayit_Sonraki();
                }
                Srg.Kapat();
                err = "8";
                if (memSarj != null)
                {
                    memSarj.Clear();
                }
                memSarj = null;
                memSarj = new ArrayList();
                Srg.Sorgu_Ac("SELECT * FROM TblSarjDetay " + " WHERE SirketKod = '" + SqlMetin(SirketKod) + "' ORDER BY Sira ");
                Dr = Srg.Kayit_Sonraki();
                // Only the first row, the one with the lowest Sira, is read. Its Kod goes into
                // CariKod and its Sira into Miktar of a TAlokasyon.
                if (Dr)
                {
                    TAlokasyon item1 = new TAlokasyon();
                    item1.CariKod = Srg.Kayit_Deger("Kod").ToString();
                    item1.StokKod = Srg.Kayit_Deger("StokKod").ToString();
                    item1.Miktar = Convert.ToInt32(Srg.Kayit_Deger("Sira"));
                    memSarj.Add(item1);

                }
                err = "9";
                Srg.Kapat();

                // Cleared in place rather than replaced, so existing references to memKrediG see
                // the new entries.
                memKrediG.Clear();
                // kod is never incremented, so every entry has id 0 and entries differ only by Kod
                // and Tanim.
                int kod = 0;
                // Rows with SubeKod -1 apply to every branch.
                Srg.Sorgu_Ac("SELECT * FROM TblKrediGOde " + " WHERE SirketKod = '" + SqlMetin(SirketKod) +
                             "'" + "   AND (SubeKod = " + SubeKod +
                             " OR SubeKod = -1) ");
                Dr = Srg.Kayit_Sonraki();
                while (Dr)
                {
                    memKrediG.Add(new DataListItem(kod, Srg.Kayit_Deger("Kod").ToString(),
                        Srg.Kayit_Deger("Tanim").ToString(), ""));
                    Dr = Srg.Kayit_Sonraki();
                }
                Srg.Kapat();

                Srg.Dispose();
                Srg = null;
            }
            catch (Exception ex)
            {
                if (Srg != null)
                {
                    try
                    {
                        Srg.Dispose();
                    }
                    catch (Exception)
                    {
                    }
                    Srg = null;
                }
                Exception erf = ex;
                // Toast has to run on the UI thread, so the report is posted there; this lets the
                // method be called from any thread. Lists built before the failing step keep their
                // new rows, and those after it keep their previous contents.
                activity.RunOnUiThread(() =>
                {
                    activity.OnContentChanged();

                    Toast.MakeText(activity, err+":"+erf.Message, ToastLength.Long).Show();
                }
                    );
            }

        }

    }
}
