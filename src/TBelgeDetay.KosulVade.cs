/*
 * Works out limits, payment-term days and discount rates for one document line from configured
 * conditions, and reads and writes that line's row in OUTBELGEDETAY. Both Hesapla methods first
 * turn Miktar into BazMiktar through the stock's unit ratios. They then walk the connection's
 * KosulTipList and KosulList, read the customer, stock and document values each condition names,
 * and pass them to a lookup. Al_KalemVade matches those values against TblVade rows grouped by
 * IskId, and an Id of -999 means nothing matched. Kayit_Ekle and Kayit_Duzelt bind their
 * placeholders through Ekle_Parametre, so its order must follow their column lists.
 */
using System;

namespace MelmeFen
{
public partial class TBelgeDetay
{
/// <summary>
/// Checks the rate in discount slot pIsk against the limit that its condition type allows. Returns
/// an empty string when nothing applies. It returns "-" when a matching limit holds. When the
/// slot's rate is higher it appends a message naming the stock code, the slot and the allowed rate,
/// ended by CR LF.
/// </summary>
public string Hesapla_KosulSinir(int pIsk)
{
  string x;
  // Starts with Id -1 and zeros, and is replaced by the Al_KalemSinir result before any of its
  // fields are read.
  TKalemIskonto KalemIsk = new TKalemIskonto();
  x = "";
  KalemIsk.Id = -1;
  KalemIsk.KatOran_1 = 0.0;
  KalemIsk.KatOran_2 = 0.0;
  KalemIsk.KatOran_3 = 0.0;
  KalemIsk.KatOran_4 = 0.0;
  KalemIsk.KatOran_5 = 0.0;
  KalemIsk.Oran = 0.0;
  KalemIsk.OT = "";
  KalemIsk.PIskTip1 = "";
  KalemIsk.PIskTip2 = "";
  KalemIsk.PIskTip3 = "";
  KalemIsk.PIskTip4 = "";
  KalemIsk.PIskTip5 = "";
  KalemIsk.PIskTip6 = "";
  KalemIsk.PIskTip7 = "";
  KalemIsk.PIskTip8 = "";
  KalemIsk.PIskTip9 = "";
  KalemIsk.PIskTip10 = "";
  KalemIsk.PIskTip11 = "";
  KalemIsk.PIskTip12 = "";
  KalemIsk.Tutar = 0.0;
  int k;int mk;k=0;
  // Lines with CikisTip "B" skip the check entirely, which also leaves their BazMiktar as it was.
  if (this.CikisTip == "B")
   return "";
  
  // Unit ratio for the line's Birim. When Birim matches none of the stock's five units, both stay
  // 1 and BazMiktar equals Miktar.
  double BPay=1;double BPayda=1;
  if ((this.Birim == this.Stok.Birim1))
   {BPay=this.Stok.Pay1;BPayda=this.Stok.Payda1;}
  else if ((this.Birim == this.Stok.Birim2))
   {BPay=this.Stok.Pay2;BPayda=this.Stok.Payda2;}
  else if ((this.Birim == this.Stok.Birim3))
   {BPay=this.Stok.Pay3;BPayda=this.Stok.Payda3;}
  else if ((this.Birim == this.Stok.Birim4))
   {BPay=this.Stok.Pay4;BPayda=this.Stok.Payda4;}
  else if ((this.Birim == this.Stok.Birim5))
   {BPay=this.Stok.Pay5;BPayda=this.Stok.Payda5;}
  
  // Example: Birim equal to Birim2, with Pay2 1 and Payda2 12, turns Miktar 3 into BazMiktar 36.
  // Because these are doubles, a zero BPay gives infinity or NaN rather than an exception.
  this.BazMiktar = (this.Miktar * BPayda) / BPay;

  try
  {
   // Holders for the text, date and number form of the customer (_1), stock (_2) and document (_3)
   // values. They are not reset between conditions, so a condition that names no field of a source
   // passes on whatever an earlier condition left there.
   TKosul TK=null;string TKS_1="";DateTime TKT_1=DateTime.Now;double TKF_1=0;
   string TKS_2="";DateTime TKT_2=DateTime.Now;double TKF_2=0;
   string TKS_3="";DateTime TKT_3=DateTime.Now;double TKF_3=0;
   
   TBelgeClassUtil vUtil;
   vUtil = new TBelgeClassUtil(this.baglanti);
   TBelgeClassValue vValue;vValue=null;
   // TKT keeps the last non-general type code seen, k counts distinct codes in list order, and b
   // marks that a limit was already applied for the current code.
   string TKT="";bool b=false;
   
   // General types (IsGenel) are skipped and take no number. Example: types [G general, A, A, B]
   // give k 1 to both A entries and k 2 to B.
   for (mk=0;mk<this.baglanti.KosulTipList.Count;mk++)
   {if (!((TKosulTip)this.baglanti.KosulTipList[mk]).IsGenel)
    {bool vEnd=false;
     
     // Consecutive entries with the same Kod share one k. A new code increases k and clears b.
     if (TKT!=((TKosulTip)this.baglanti.KosulTipList[mk]).Kod)
     {TKT=((TKosulTip)this.baglanti.KosulTipList[mk]).Kod;
      k++;b=false;}

     bool Son=false;
     if (!vEnd)
     { 
      // For each condition, looks for its KosulKod in the current type's kosulList. TK keeps the
      // last condition found, so it is used only when vFind is set.
      for (int i=0;i<this.baglanti.KosulList.Count;i++)
      {bool vFind=false;
      for (int j=0;j<((TKosulTip)this.baglanti.KosulTipList[mk]).kosulList.Count;j++)
        if (((TKosul)this.baglanti.KosulList[i]).KosulKod==((TKosulTip)this.baglanti.KosulTipList[mk]).kosulList[j].ToString())
        {vFind=true;TK = (TKosul)this.baglanti.KosulList[i];break;} 
       
       // Only the type whose number equals pIsk is evaluated; the others just advance k.
       if (k==pIsk)
       {if (vFind)
        {
          if (TK.IsCariAlan)
          {
            vValue = vUtil.Al_CariClassValue(TK.CariAlan, this.Belge.Cari);
            if ((vValue.DegerTip == "S"))
              TKS_1 = vValue.Deger.ToString();
            else if ((vValue.DegerTip == "T"))
              TKT_1 = Convert.ToDateTime(vValue.Deger);
            else if ((vValue.DegerTip == "F"))
              TKF_1 = Convert.ToDouble(vValue.Deger);
            else if ((vValue.DegerTip == "I"))
              TKF_1 = Convert.ToInt32(vValue.Deger);
            else if ((vValue.DegerTip == "B"))
              TKF_1 = Convert.ToDouble(Convert.ToBoolean(vValue.Deger));
          }
          if (TK.IsStokAlan)
          {
            // Same DegerTip mapping for the stock field named by StokAlan, read from this.Stok.
            vValue = vUtil.Al_StokClassValue(TK.StokAlan, this.Stok);
            if ((vValue.DegerTip == "S"))
              TKS_2 = vValue.Deger.ToString();
            else if ((vValue.DegerTip == "T"))
              TKT_2 = Convert.ToDateTime(vValue.Deger);
            else if ((vValue.DegerTip == "F"))
              TKF_2 = Convert.ToDouble(vValue.Deger);
            else if ((vValue.DegerTip == "I"))
              TKF_2 = Convert.ToInt32(vValue.Deger);
            else if ((vValue.DegerTip == "B"))
              TKF_2 = Convert.ToDouble(vValue.Deger);
          }
          if (TK.IsBelgeAlan)
          {
            // Same mapping for the document field named by BelgeAlan, read from this.Belge.
            vValue = vUtil.Al_BelgeClassValue(TK.BelgeAlan, this.Belge);
            if ((vValue.DegerTip == "S"))
              TKS_3 = vValue.Deger.ToString();
            else if ((vValue.DegerTip == "T"))
              TKT_3 = Convert.ToDateTime(vValue.Deger);
            else if ((vValue.DegerTip == "F"))
              TKF_3 = Convert.ToDouble(vValue.Deger);
            else if ((vValue.DegerTip == "I"))
              TKF_3 = Convert.ToInt32(vValue.Deger);
            else if ((vValue.DegerTip == "B"))
              TKF_3 = Convert.ToDouble(vValue.Deger);
          }
          
          if (!b)
          {
           // Asks Al_KalemSinir for the limit that matches the gathered values and BazMiktar at
           // the document date BTarih. A result with Id -999 is passed over and the next condition
           // is tried.
           KalemIsk=Al_KalemSinir(TKT,TKS_1,TKT_1,TKF_1,TKS_2,TKT_2,TKF_2,TKS_3,TKT_3,TKF_3,this.Belge.BTarih,this.BazMiktar,TK.KosulKod,TK.CariAlanTip,TK.StokAlanTip,TK.BelgeAlanTip,TK.IsCariAlan,TK.IsStokAlan,TK.IsBelgeAlan,TK.StokAlan,true);
           if (KalemIsk.Id != -999)
           {
            // Current rate of slot k. For k above 12 no slot is read and IOran stays 0.
            double IOran=0;
            if (k == 1) 
             IOran = Isk1;
            else if (k == 2) 
             IOran = Isk2;
            else if (k == 3) 
             IOran = Isk3;
            else if (k == 4) 
             IOran = Isk4;
            else if (k == 5) 
             IOran = Isk5;
            else if (k == 6) 
             IOran = Isk6;
            else if (k == 7) 
             IOran = Isk7;
            else if (k == 8) 
             IOran = Isk8;
            else if (k == 9) 
             IOran = Isk9;
            else if (k == 10) 
             IOran = Isk10;
            else if (k == 11) 
             IOran = Isk11;
            else if (k == 12) 
             IOran = Isk12;
            
            // Example: Isk2 of 15 against a limit Oran of 10 appends the message for İsk.2 and
            // stops scanning conditions for this type entry.
            if (IOran > KalemIsk.Oran)
            {x += (this.StokKod + " İsk." + k.ToString() + " için [" + KalemIsk.Oran.ToString() + "]" + Convert.ToChar(13) + Convert.ToChar(10)); break;}
            
            // A limit that holds sets the result to "-", and b stops further lookups until the
            // next type code.
            x="-";
            b=true;
           }
          }
          
          if (Son)  
             break;   
        }
       }
      }
     }
    }
   }
   
   vUtil = null;
  }
  catch (Exception e) {throw new Exception(e.Message);}
	return x;	
}


/// <summary>
/// Finds the TblVade entry whose rows match the given customer, stock and document text values for
/// condition pKosulKod. It returns VadeGun in Oran, IskOran in Tutar, VadeKod in KosulTipKod, and
/// the PIskTip fields. Id stays -999 when no entry matches.
/// </summary>
private TKalemIskonto Al_KalemVade(string pKosulTipKod,string pCariAlan_S1,DateTime pCariAlan_T1,double pCariAlan_F1,string pStokAlan_S1,DateTime pStokAlan_T1,double pStokAlan_F1,string pBelgeAlan_S1,DateTime pBelgeAlan_T1,double pBelgeAlan_F1,DateTime pTarih,double pMiktar,string pKosulKod,string pCariAlanTip,string pStokAlanTip,string pBelgeAlanTip,bool pIsCari,bool pIsStok,bool pIsBelge)
{
 TKalemIskonto Deger;
 Deger = new TKalemIskonto();
 Deger.Id = -999;
 Deger.Oran = 0.0;
 Deger.Tutar = 0.0;
 Deger.KatOran_1 = 0.0;
 Deger.KatOran_2 = 0.0;
 Deger.KatOran_3 = 0.0;
 Deger.KatOran_4 = 0.0;
 Deger.KatOran_5 = 0.0;
 
 Deger.PIskTip1 = "";
 Deger.PIskTip2 = "";
 Deger.PIskTip3 = "";
 Deger.PIskTip4 = "";
 Deger.PIskTip5 = "";
 Deger.PIskTip6 = "";
 Deger.PIskTip7 = "";
 Deger.PIskTip8 = "";
 Deger.PIskTip9 = "";
 Deger.PIskTip10 = "";
 Deger.PIskTip11 = "";
 Deger.PIskTip12 = "";
 
 // CRec, SRec and DRec mark which sources must match (1 means required). Cnt, Snt and Dnt mark
 // which sources were found in the IskId group being read.
 int CRec=0;int Cnt = 0;int DRec=0;int Dnt = 0;int SRec=0;int Snt = 0;
 int PrevId = -1;int CId;
 TSorgu Srg = null;TSorgu Srg2 = null;
 

 try
 {
  Srg = new TSorgu(this.baglanti);
  bool Ok = true;string vSql="";

  // Values are embedded as quoted literals, so every one passes through Sql_Metin to double its
  // single quotes.
  string Sql="SELECT K.IskId,K.Tip "+" FROM TblVade K"+" WHERE K.SirketKod = '" + Sql_Metin(this.baglanti.SirketKod)+"'"+"   AND K.KosulKod = '" + Sql_Metin(pKosulKod)+"'";
   // Adds one OR clause per enabled source, each tying the row Tip (C, S or B) to the value from
   // that source.
   vSql=" AND (";
   if (pIsCari)
   { 
    CRec=1;
    vSql+=" (K.Tip = 'C' AND K.S_Deger = '" + Sql_Metin(pCariAlan_S1)  + "')";
   }
   
   if (pIsStok)
   {
    SRec=1;
    if (pIsCari)
     vSql+=" OR ";
    vSql+=" (K.Tip = 'S' AND K.S_Deger = '" + Sql_Metin(pStokAlan_S1)  + "')";
   }
   
   if (pIsBelge)
   {
    DRec=1;
    if ((pIsCari || pIsStok))
     vSql+=" OR ";
    vSql+=" (K.Tip = 'B' AND K.S_Deger = '" + Sql_Metin(pBelgeAlan_S1) + "')";
   }
   
   vSql+=")";
   vSql+=" ORDER BY K.IskId";
   
   Srg.Sorgu_Ac(Sql + vSql);
   PrevId = -1;Ok = false;CId = -1;
   // Rows arrive sorted by IskId. A change of IskId closes the previous group, which is accepted
   // only if its found flags equal the required ones. The break leaves PrevId on the accepted
   // group.
   while (Srg.Kayit_Sonraki())
   {
    CId=Convert.ToInt32(Srg.Kayit_Deger("IskId"));
    if (PrevId != CId)
    {
     // Example: with customer and stock required, rows (5,C), (7,C), (7,S) reject group 5 (no S)
     // at the switch to 7. Group 7 is then accepted after the loop, with PrevId 7.
     if ((CRec == Cnt) && (SRec == Snt) && (DRec == Dnt))
     {Ok = true; break;}
     Cnt = 0;Snt = 0;Dnt = 0;       
    }
    // Each row sets the flag for its own Tip. The WHERE clause only returns Tip values for enabled
    // sources.
    if ((Srg.Kayit_Deger("Tip").ToString() == "C"))
     Cnt = 1;
    else if ((Srg.Kayit_Deger("Tip").ToString() == "S"))
     Snt = 1;	   
    else if ((Srg.Kayit_Deger("Tip").ToString() == "B"))
     Dnt = 1;	   
    PrevId = CId;
   } 
   
   // The last group is never closed by an IskId change, so it is checked here. With no rows all
   // found flags stay 0 and Ok stays false.
   if (!Ok)
    if ((CRec == Cnt) && (SRec == Snt) && (DRec == Dnt))
     Ok = true;
     
  Srg.Kapat();Srg.Dispose();Srg=null;

  if (Ok)
  {
   Srg2= new TSorgu(this.baglanti);
   // Reads the accepted entry's detail row by PrevId within the company. Only the first row
   // returned is used.
   Srg2.Sorgu_Ac("SELECT K.VadeGun,K.IskOran,K.VadeKod," + " K.PIskTip1, K.PIskTip2,K.PIskTip3,K.PIskTip4,K.PIskTip5,K.PIskTip6,K.PIskTip7," + " K.PIskTip8, K.PIskTip9,K.PIskTip10,K.PIskTip11,K.PIskTip12" +" FROM TblVade K" + " WHERE K.IskId = " + PrevId.ToString() + "" +"   AND K.SirketKod = '" + Sql_Metin(this.baglanti.SirketKod)+"'");
   if (Srg2.Kayit_Sonraki())
   {
    Deger.Id = PrevId;
    // Oran carries the payment-term days and Tutar the discount rate, which Hesapla_KosulVade
    // spreads to VadeGun and an Isk slot.
    Deger.Oran = Convert.ToDouble(Srg2.Kayit_Deger("VadeGun"));
    Deger.Tutar = Convert.ToDouble(Srg2.Kayit_Deger("IskOran"));
    Deger.PIskTip1 = Srg2.Kayit_Deger("PIskTip1").ToString();
     Deger.PIskTip2 = Srg2.Kayit_Deger("PIskTip2").ToString();
     Deger.PIskTip3 = Srg2.Kayit_Deger("PIskTip3").ToString();
     Deger.PIskTip4 = Srg2.Kayit_Deger("PIskTip4").ToString();
     Deger.PIskTip5 = Srg2.Kayit_Deger("PIskTip5").ToString();
     Deger.PIskTip6 = Srg2.Kayit_Deger("PIskTip6").ToString();
     Deger.PIskTip7 = Srg2.Kayit_Deger("PIskTip7").ToString();
     Deger.PIskTip8 = Srg2.Kayit_Deger("PIskTip8").ToString();
     Deger.PIskTip9 = Srg2.Kayit_Deger("PIskTip9").ToString();
     Deger.PIskTip10 = Srg2.Kayit_Deger("PIskTip10").ToString();
     Deger.PIskTip11 = Srg2.Kayit_Deger("PIskTip11").ToString();
     Deger.PIskTip12 = Srg2.Kayit_Deger("PIskTip12").ToString();
     
    Deger.KosulTipKod = Srg2.Kayit_Deger("VadeKod").ToString();
   }
   Srg2.Kapat();Srg2.Dispose();Srg2=null;
   }
  }
 catch (Exception e) {if (Srg != null) Srg.Dispose();if (Srg2 != null) Srg2.Dispose();throw new Exception(e.Message);}	
 
 return Deger;
}

/// <summary>
/// Sets VadeGun, and possibly one IskN and IskNId pair, from the first payment-term condition that
/// finds a TblVade match. It tries the head-office customer when the line's own customer finds
/// none. It returns early when IsIsk or the parameter IsCihazKosulYok is set, and both early
/// returns leave BazMiktar untouched.
/// </summary>
public void Hesapla_KosulVade()
{
 TKalemIskonto KsVade = new TKalemIskonto();	
 int ik; int j; string vKod="";

 if (this.IsIsk)
  return;
 
 KsVade.Id = -1;
 KsVade.KatOran_1 = 0.0;
 KsVade.KatOran_2 = 0.0;
 KsVade.KatOran_3 = 0.0;
 KsVade.KatOran_4 = 0.0;
 KsVade.KatOran_5 = 0.0;
 KsVade.Oran = 0.0;
 KsVade.OT = "";
 
 KsVade.PIskTip1 = "";
 KsVade.PIskTip2 = "";
 KsVade.PIskTip3 = "";
 KsVade.PIskTip4 = "";
 KsVade.PIskTip5 = "";
 KsVade.PIskTip6 = "";
 KsVade.PIskTip7 = "";
 KsVade.PIskTip8 = "";
 KsVade.PIskTip9 = "";
 KsVade.PIskTip10 = "";
 KsVade.PIskTip11 = "";
 KsVade.PIskTip12 = "";
 
 KsVade.Tutar = 0.0;

 if (this.baglanti.Parametre.IsCihazKosulYok)
  return;

 // Same unit conversion as in Hesapla_KosulSinir. Example: Miktar 2 in a unit with Pay 1 and Payda
 // 6 gives 12.
 double BPay=1;double BPayda=1;
 if ((this.Birim == this.Stok.Birim1))
   {BPay=this.Stok.Pay1;BPayda=this.Stok.Payda1;}
  else if ((this.Birim == this.Stok.Birim2))
   {BPay=this.Stok.Pay2;BPayda=this.Stok.Payda2;}
  else if ((this.Birim == this.Stok.Birim3))
   {BPay=this.Stok.Pay3;BPayda=this.Stok.Payda3;}
  else if ((this.Birim == this.Stok.Birim4))
   {BPay=this.Stok.Pay4;BPayda=this.Stok.Payda4;}
  else if ((this.Birim == this.Stok.Birim5))
   {BPay=this.Stok.Pay5;BPayda=this.Stok.Payda5;}
  
  this.BazMiktar = (this.Miktar * BPayda) / BPay;
  
 try
 { 
 TKosul TK=null;string TKS_1="";DateTime TKT_1=DateTime.Now;double TKF_1=0;
   string TKS_2="";DateTime TKT_2=DateTime.Now;double TKF_2=0;
   string TKS_3="";DateTime TKT_3=DateTime.Now;double TKF_3=0;
   
   TBelgeClassUtil vUtil;
   vUtil = new TBelgeClassUtil(this.baglanti);
   TBelgeClassValue vValue;vValue=null;

   string TKT="";bool b=false;
   
   // Only conditions whose KosulKod is in kosulVadeList count, in KosulList order, so the earliest
   // match wins. Later conditions still have their values read but are not looked up.
   for (ik=0;ik<this.baglanti.KosulList.Count;ik++)
   {
    if (this.baglanti.kosulVadeList.IndexOf(((TKosul)this.baglanti.KosulList[ik]).KosulKod)!=-1)
    {
     TK = (TKosul)this.baglanti.KosulList[ik];
     
     if (TK.IsCariAlan)
     {
      vValue = vUtil.Al_CariClassValue(TK.CariAlan, this.Belge.Cari);
      if ((vValue.DegerTip == "S"))
              TKS_1 = vValue.Deger.ToString();
       else if ((vValue.DegerTip == "T"))
              TKT_1 = Convert.ToDateTime(vValue.Deger);
       else if ((vValue.DegerTip == "F"))
              TKF_1 = Convert.ToDouble(vValue.Deger);
       else if ((vValue.DegerTip == "I"))
              TKF_1 = Convert.ToInt32(vValue.Deger);
      else if ((vValue.DegerTip == "B"))
              TKF_1 = Convert.ToDouble(Convert.ToBoolean(vValue.Deger));
     }
     if (TK.IsStokAlan)
     {
      vValue = vUtil.Al_StokClassValue(TK.StokAlan, this.Stok);
      if ((vValue.DegerTip == "S"))
              TKS_2 = vValue.Deger.ToString();
      else if ((vValue.DegerTip == "T"))
              TKT_2 = Convert.ToDateTime(vValue.Deger);
      else if ((vValue.DegerTip == "F"))
              TKF_2 = Convert.ToDouble(vValue.Deger);
      else if ((vValue.DegerTip == "I"))
              TKF_2 = Convert.ToInt32(vValue.Deger);
      else if ((vValue.DegerTip == "B"))
              TKF_2 = Convert.ToDouble(vValue.Deger);
     }
     if (TK.IsBelgeAlan)
     {
      vValue = vUtil.Al_BelgeClassValue(TK.BelgeAlan, this.Belge);
      if ((vValue.DegerTip == "S"))
              TKS_3 = vValue.Deger.ToString();
      else if ((vValue.DegerTip == "T"))
              TKT_3 = Convert.ToDateTime(vValue.Deger);
      else if ((vValue.DegerTip == "F"))
              TKF_3 = Convert.ToDouble(vValue.Deger);
      else if ((vValue.DegerTip == "I"))
              TKF_3 = Convert.ToInt32(vValue.Deger);
      else if ((vValue.DegerTip == "B"))
              TKF_3 = Convert.ToDouble(vValue.Deger);
     }
     
     if (!b)
     {
      KsVade = Al_KalemVade(TKT,TKS_1,TKT_1,TKF_1,TKS_2,TKT_2,TKF_2,TKS_3,TKT_3,TKF_3,this.Belge.BTarih,this.BazMiktar,TK.KosulKod,TK.CariAlanTip,TK.StokAlanTip,TK.BelgeAlanTip,TK.IsCariAlan,TK.IsStokAlan,TK.IsBelgeAlan);
      if (KsVade.Id != -999)
      {
       // Convert.ToInt32 rounds to the nearest whole number, with ties going to even: 30.4 gives
       // 30, 30.5 gives 30, and 31.5 gives 32.
       this.VadeGun = Convert.ToInt32(KsVade.Oran);
       b = true;
       
       // An entry with a VadeKod also sets a discount. The code is located among the non-general
       // types, and its position picks the slot.
       if (KsVade.KosulTipKod != "")
       {
        int i_Isk;i_Isk=0;
  	   TKosulTip tx;tx=null;
  	   for (j=0;j<this.baglanti.KosulTipList.Count;j++)
  	   { tx = ((TKosulTip)(this.baglanti.KosulTipList[j]));
      	if (!tx.IsGenel)
        {
         // Example: types [G general, A, B] with VadeKod B give i_Isk 2, so Isk2 gets Tutar and
         // Isk2Id gets the entry Id. Consecutive entries with the same code count once, and a
         // position above 12 sets nothing.
         if (tx.Kod != vKod) {vKod=tx.Kod;i_Isk+=1;}
        if (tx.Kod == KsVade.KosulTipKod)
        {
        switch (i_Isk) 
        {
         case 1:
          this.Isk1=KsVade.Tutar;this.Isk1Id=KsVade.Id;
         break;
         case 2:
          this.Isk2=KsVade.Tutar;this.Isk2Id=KsVade.Id;
         break;
         case 3:
          this.Isk3=KsVade.Tutar;this.Isk3Id=KsVade.Id;
         break;
         case 4:
          this.Isk4=KsVade.Tutar;this.Isk4Id=KsVade.Id;
         break;
         case 5:
          this.Isk5=KsVade.Tutar;this.Isk5Id=KsVade.Id;
         break;
         case 6:
          this.Isk6=KsVade.Tutar;this.Isk6Id=KsVade.Id;
         break;
         case 7:
          this.Isk7=KsVade.Tutar;this.Isk7Id=KsVade.Id;
         break;
         case 8:
          this.Isk8=KsVade.Tutar;this.Isk8Id=KsVade.Id;
         break;
         case 9:
          this.Isk9=KsVade.Tutar;this.Isk9Id=KsVade.Id;
         break;
         case 10:
          this.Isk10=KsVade.Tutar;this.Isk10Id=KsVade.Id;
         break;
         case 11:
          this.Isk11=KsVade.Tutar;this.Isk11Id=KsVade.Id;
         break;
         case 12:
          this.Isk12=KsVade.Tutar;this.Isk12Id=KsVade.Id;
         break;
        }
        // Stops at the first type carrying the code.
        break;
       }}}}
      }
      else if (this.Belge.Cari.IsMrkIskonto && this.Belge.Cari.MerkezCariKod != "")
      {
       TCari Mrk;Mrk = new TCari(this.baglanti);
       // If the head-office record cannot be opened, the values already read for the line's own
       // customer are reused in the second lookup.
       if (Mrk.Kayit_Ac(this.Belge.Cari.MerkezCariKod))
       { 
        if (TK.IsCariAlan)
        {
         vValue = vUtil.Al_CariClassValue(TK.CariAlan, Mrk);
         if ((vValue.DegerTip == "S"))
              TKS_1 = vValue.Deger.ToString();
          else if ((vValue.DegerTip == "T"))
              TKT_1 = Convert.ToDateTime(vValue.Deger);
          else if ((vValue.DegerTip == "F"))
              TKF_1 = Convert.ToDouble(vValue.Deger);
          else if ((vValue.DegerTip == "I"))
              TKF_1 = Convert.ToInt32(vValue.Deger);
         else if ((vValue.DegerTip == "B"))
              TKF_1 = Convert.ToDouble(Convert.ToBoolean(vValue.Deger));
        }
        if (TK.IsStokAlan)
        {
         vValue = vUtil.Al_StokClassValue(TK.StokAlan, this.Stok);
         if ((vValue.DegerTip == "S"))
              TKS_2 = vValue.Deger.ToString();
         else if ((vValue.DegerTip == "T"))
              TKT_2 = Convert.ToDateTime(vValue.Deger);
         else if ((vValue.DegerTip == "F"))
              TKF_2 = Convert.ToDouble(vValue.Deger);
         else if ((vValue.DegerTip == "I"))
              TKF_2 = Convert.ToInt32(vValue.Deger);
         else if ((vValue.DegerTip == "B"))
              TKF_2 = Convert.ToDouble(vValue.Deger);
        }
        if (TK.IsBelgeAlan)
        {
         vValue = vUtil.Al_BelgeClassValue(TK.BelgeAlan, this.Belge);
         if ((vValue.DegerTip == "S"))
              TKS_3 = vValue.Deger.ToString();
         else if ((vValue.DegerTip == "T"))
              TKT_3 = Convert.ToDateTime(vValue.Deger);
         else if ((vValue.DegerTip == "F"))
              TKF_3 = Convert.ToDouble(vValue.Deger);
         else if ((vValue.DegerTip == "I"))
              TKF_3 = Convert.ToInt32(vValue.Deger);
         else if ((vValue.DegerTip == "B"))
              TKF_3 = Convert.ToDouble(vValue.Deger);
        }
       }
       // Mrk is only used for reading values, so it is disposed before the lookup.
       Mrk.Dispose();Mrk=null;
             
       // A match here is applied the same way as a direct match, setting VadeGun, b and the Isk
       // slot.
       KsVade = Al_KalemVade(TKT,TKS_1,TKT_1,TKF_1,TKS_2,TKT_2,TKF_2,TKS_3,TKT_3,TKF_3,this.Belge.BTarih,this.BazMiktar,TK.KosulKod,TK.CariAlanTip,TK.StokAlanTip,TK.BelgeAlanTip,TK.IsCariAlan,TK.IsStokAlan,TK.IsBelgeAlan);
       if (KsVade.Id != -999)
       {
        this.VadeGun = Convert.ToInt32(KsVade.Oran);
        b = true;
        
       if (KsVade.KosulTipKod != "")
       {
        int i_Isk;i_Isk=0;
  	   TKosulTip tx;tx=null;
  	   for (j=0;j<this.baglanti.KosulTipList.Count;j++)
  	   { tx = ((TKosulTip)(this.baglanti.KosulTipList[j]));
      	if (!tx.IsGenel)
        {
         if (tx.Kod != vKod) {vKod=tx.Kod;i_Isk+=1;}
        if (tx.Kod == KsVade.KosulTipKod)
        {
        switch (i_Isk) 
        {
         case 1:
          this.Isk1=KsVade.Tutar;this.Isk1Id=KsVade.Id;
         break;
         case 2:
          this.Isk2=KsVade.Tutar;this.Isk2Id=KsVade.Id;
         break;
         case 3:
          this.Isk3=KsVade.Tutar;this.Isk3Id=KsVade.Id;
         break;
         case 4:
          this.Isk4=KsVade.Tutar;this.Isk4Id=KsVade.Id;
         break;
         case 5:
          this.Isk5=KsVade.Tutar;this.Isk5Id=KsVade.Id;
         break;
         case 6:
          this.Isk6=KsVade.Tutar;this.Isk6Id=KsVade.Id;
         break;
         case 7:
          this.Isk7=KsVade.Tutar;this.Isk7Id=KsVade.Id;
         break;
         case 8:
          this.Isk8=KsVade.Tutar;this.Isk8Id=KsVade.Id;
         break;
         case 9:
          this.Isk9=KsVade.Tutar;this.Isk9Id=KsVade.Id;
         break;
         case 10:
          this.Isk10=KsVade.Tutar;this.Isk10Id=KsVade.Id;
         break;
         case 11:
          this.Isk11=KsVade.Tutar;this.Isk11Id=KsVade.Id;
         break;
         case 12:
          this.Isk12=KsVade.Tutar;this.Isk12Id=KsVade.Id;
         break;
        }
        break;
       }}}}
       }
      }
     }
    }
   }
   vUtil = null;
  }
  catch (Exception e) {throw new Exception(e.Message);}
}

/// <summary>
/// Loads the OUTBELGEDETAY row with the given Id into this object through Al_Deger. Returns false
/// when no row has that Id, and in that case Al_Deger is never called.
/// </summary>
public bool Kayit_Ac(int pId)
{
 bool vBas=false;TSorgu Srg;string vSql;

 Srg = new TSorgu(this.baglanti);
 vSql="SELECT * FROM OUTBELGEDETAY" + "  WHERE Id = " + pId.ToString();

 Srg.Sorgu_Ac(vSql);
 if (Srg.Kayit_Sonraki())
 {this.Al_Deger(Srg);vBas = true;}
 Srg.Kapat();Srg.Dispose();Srg=null;
 
 return vBas;
}

/// <summary>
/// Inserts this line as a new OUTBELGEDETAY row, Id included, with all values bound as parameters.
/// Returns true whenever Sp_Calistir returns without throwing.
/// </summary>
public bool  Kayit_Ekle()
{
 bool vBas=false;TSorgu Srg;
 Srg = new TSorgu(baglanti);
 // The 147 placeholders must line up one to one, in order, with the column list and with the
 // values Ekle_Parametre adds. Adding a column means changing all three.
 Srg.Sp_Hazirla("INSERT INTO OUTBELGEDETAY"+ "(SirketKod,SubeKod,Id,BelgeId,FisNo,StokKod,Kdv,Miktar,BazMiktar,Birim,Fiyat,IsKdvDah,Gc,KalemTip,Tarih,VTarih,VadeGun,SonKullTarih,BelgeTip,BelgeTur,BelgeCins,SebepKod,CariKod,ReyonKod,EmanetMiktar,ParasalMiktar,Miktar2,CikisTip,Isk1,Isk1Id,Isk1Tutar,Isk2,Isk2Id,Isk2Tutar,Isk3,Isk3Id,Isk3Tutar,Isk4,Isk4Id,Isk4Tutar,Isk5,Isk5Id,Isk5Tutar,Isk6,Isk6Id,Isk6Tutar,Isk7,Isk7Id,Isk7Tutar,Isk8,Isk8Id,Isk8Tutar,Isk9,Isk9Id,Isk9Tutar,Isk10,Isk10Id,Isk10Tutar,Isk11,Isk11Id,Isk11Tutar,Isk12,Isk12Id,Isk12Tutar,Isk1KO1,Isk1KO2,Isk1KO3,Isk1KO4,Isk2KO1,Isk2KO2,Isk2KO3,Isk2KO4,Isk3KO1,Isk3KO2,Isk3KO3,Isk3KO4,Isk4KO1,Isk4KO2,Isk4KO3,Isk4KO4,Isk5KO1,Isk5KO2,Isk5KO3,Isk5KO4,Isk6KO1,Isk6KO2,Isk6KO3,Isk6KO4,Isk7KO1,Isk7KO2,Isk7KO3,Isk7KO4,Isk8KO1,Isk8KO2,Isk8KO3,Isk8KO4,Isk9KO1,Isk9KO2,Isk9KO3,Isk9KO4,Isk10KO1,Isk10KO2,Isk10KO3,Isk10KO4,Isk11KO1,Isk11KO2,Isk11KO3,Isk11KO4,Isk12KO1,Isk12KO2,Isk12KO3,Isk12KO4,BdlIsk,BdlId,BdlIskTutar,IsBedelsiz,IsYuzdeSepet,BagKalemSira,SepetKod,SepetId,AIsk1Tutar,AIsk2Tutar,AIsk3Tutar,AIsk4Tutar,AIsk5Tutar,Doviz,DovizFiyat,DovizKur,EkN1,EkN2,EkN3,EkS1,EkS2,EkS3,IlaveTutar,BrutTutar,AltIskTutar,KalemIskTutar,KdvTutar,NetTutar,GenelToplam,Acklm,KdvFiyat,TevkifatTutar,EkMaliyetTutar,OtvOran,OtvTutar" +")"+ "VALUES(?,?,?,?,?,?,?,?,?,?," +"?,?,?,?,?,?,?,?,?,?," +"?,?,?,?,?,?,?,?,?,?," +"?,?,?,?,?,?,?,?,?,?," +"?,?,?,?,?,?,?,?,?,?," +"?,?,?,?,?,?,?,?,?,?," +"?,?,?,?,?,?,?,?,?,?," +"?,?,?,?,?,?,?,?,?,?," +"?,?,?,?,?,?,?,?,?,?," +"?,?,?,?,?,?,?,?,?,?," +"?,?,?,?,?,?,?,?,?,?," +"?,?,?,?,?,?,?,?,?,?," +"?,?,?,?,?,?,?,?,?,?," +"?,?,?,?,?,?,?,?,?,?," +"?,?,?,?,?,?,?" +")");
 Ekle_Parametre(Srg,false);
 Srg.Sp_Calistir();
 vBas = true;
 Srg.Kapat();Srg.Dispose();Srg=null;
 
 return vBas;
}

/// <summary>
/// Rewrites every column of the row whose Id equals this.Id. Id is not in the SET list but in the
/// WHERE clause, and Ekle_Parametre is called with true for this form.
/// </summary>
public bool Kayit_Duzelt()
{
 bool vBas=false;TSorgu Srg;
 Srg = new TSorgu(baglanti);
 // The SET list keeps the insert's column order without Id, so the bound parameters must follow it
 // exactly.
 Srg.Sp_Hazirla("UPDATE OutBelgeDetay SET" +" SirketKod=?,SubeKod=?,BelgeId=?,FisNo=?,StokKod=?,Kdv=?," +"Miktar=?,BazMiktar=?,Birim=?,Fiyat=?,IsKdvDah=?,Gc=?,KalemTip=?,Tarih=?,VTarih=?,VadeGun=?," +"SonKullTarih=?,BelgeTip=?,BelgeTur=?,BelgeCins=?,SebepKod=?,CariKod=?,ReyonKod=?,EmanetMiktar=?," +"ParasalMiktar=?,Miktar2=?,CikisTip=?,Isk1=?,Isk1Id=?,Isk1Tutar=?,Isk2=?,Isk2Id=?,Isk2Tutar=?,Isk3=?," +"Isk3Id=?,Isk3Tutar=?,Isk4=?,Isk4Id=?,Isk4Tutar=?,Isk5=?,Isk5Id=?,Isk5Tutar=?,Isk6=?,Isk6Id=?,Isk6Tutar=?,Isk7=?," +"Isk7Id=?,Isk7Tutar=?,Isk8=?,Isk8Id=?,Isk8Tutar=?,Isk9=?,Isk9Id=?,Isk9Tutar=?,Isk10=?,Isk10Id=?,Isk10Tutar=?,Isk11=?," +"Isk11Id=?,Isk11Tutar=?,Isk12=?,Isk12Id=?,Isk12Tutar=?,Isk1KO1=?,Isk1KO2=?,Isk1KO3=?,Isk1KO4=?,Isk2KO1=?,Isk2KO2=?,Isk2KO3=?," +"Isk2KO4=?,Isk3KO1=?,Isk3KO2=?,Isk3KO3=?,Isk3KO4=?,Isk4KO1=?,Isk4KO2=?,Isk4KO3=?,Isk4KO4=?,Isk5KO1=?,Isk5KO2=?," +"Isk5KO3=?,Isk5KO4=?,Isk6KO1=?,Isk6KO2=?,Isk6KO3=?,Isk6KO4=?,Isk7KO1=?,Isk7KO2=?,Isk7KO3=?,Isk7KO4=?,Isk8KO1=?," +"Isk8KO2=?,Isk8KO3=?,Isk8KO4=?,Isk9KO1=?,Isk9KO2=?,Isk9KO3=?,Isk9KO4=?,Isk10KO1=?,Isk10KO2=?,Isk10KO3=?,Isk10KO4=?," +"Isk11KO1=?,Isk11KO2=?,Isk11KO3=?,Isk11KO4=?,Isk12KO1=?,Isk12KO2=?,Isk12KO3=?,Isk12KO4=?,BdlIsk=?,BdlId=?,BdlIskTutar=?,IsBedelsiz=?," +"IsYuzdeSepet=?,BagKalemSira=?,SepetKod=?,SepetId=?,AIsk1Tutar=?,AIsk2Tutar=?,AIsk3Tutar=?,AIsk4Tutar=?,AIsk5Tutar=?,Doviz=?,DovizFiyat=?," +"DovizKur=?,EkN1=?,EkN2=?,EkN3=?,EkS1=?,EkS2=?,EkS3=?,IlaveTutar=?," +"BrutTutar=?,AltIskTutar=?,KalemIskTutar=?,KdvTutar=?,NetTutar=?,GenelToplam=?,Acklm=?,KdvFiyat=?,TevkifatTutar=?," +"EkMaliyetTutar=?,OtvOran=?,OtvTutar=? " +" WHERE Id = "+ this.Id.ToString());
 Ekle_Parametre(Srg,true);
 Srg.Sp_Calistir();
 vBas = true;
 Srg.Dispose();Srg=null;

 return vBas;
}

/// <summary>
/// Makes a value fit inside a single-quoted SQL literal by doubling each quote, so a'b becomes
/// a''b. Null becomes an empty string, so it matches only an empty S_Deger.
/// </summary>
private static string Sql_Metin(string pDeger)
{
 if (pDeger == null)
  return "";
 return pDeger.Replace("'", "''");
}

}}
