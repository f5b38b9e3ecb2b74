/*
 * Works out the condition-based discounts of one document line and writes them into twelve
 * per-type slots: IskN, IskNId, IskNKO1 to IskNKO4, and the blocking flag IsIskN. Each non-general
 * discount type in baglanti.KosulTipList takes one slot by its position. The type's conditions are
 * tried in order: TBelgeClassUtil reads the customer, stock and document values each condition
 * names, and Al_KalemIskonto looks up a rate. A found rate fills the slot and can block other
 * slots through its PIskTip codes. Blocked slots are zeroed at the end, and Hesapla_KalemTutar
 * then recomputes the line from the final rates.
 */
using System;
using Android.App;
using Android.Content;
using Android.Database;
using Android.Webkit;
using Android.Graphics;
using System.Net.Mail;
using Android.Content.PM;
using Android.Locations;
using Android.Speech;

namespace MelmeFen
{
    public partial class TBelgeDetay
    {
        /// <summary>
        /// Results go into this line's slot fields, not a return value, and isSonda is only passed
        /// through to Al_KalemIskonto. Callers depend on the order of the guard returns. The first
        /// four guards and IsCihazKosulYok leave every slot as it was. The CikisTip guard runs
        /// after the blocking flags are reset, so those lines lose their flags but keep their
        /// rates.
        /// </summary>
        public void Hesapla_KosulIskonto(bool pKontrol, bool isSonda = false)
        {
            // bdlList is emptied before any guard can return, so the list is empty after every
            // call, including calls that stop at a guard.
            if (bdlList != null)
            {
                bdlList.Clear();
            }
            // A line flagged with IsIsk keeps all its discounts untouched. No flag is reset, no
            // rate is cleared and the line total is not recomputed here.
            if (this.IsIsk) return;
            // Return documents (bcIade) get condition discounts only when EkParam contains
            // _PRM_IADEISK. IndexOf is an ordinal substring search, so the code counts as present
            // wherever it appears inside EkParam, even as part of a longer code.
            if (this.Belge.FisBelgeCins == TFisBelgeCins.bcIade && baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_IADEISK) == -1)
                return;

            // When EkParam contains _PRM_KOSULSUZ, condition discounts are switched off for every
            // document type. This check comes after the return-document check, so for returns
            // either parameter can end the pass.
            if (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_KOSULSUZ) != -1)
            {
                return;
            }

            // kI starts as an empty result: Id -1, every rate, factor and amount zero, and all
            // twelve blocking codes empty. Each Al_KalemIskonto call below replaces the whole
            // object, so these starting values are not what gets stored in a slot.
            TKalemIskonto kI = new TKalemIskonto();
            kI.Id = -1;
            kI.KatOran_1 = 0;
            kI.KatOran_2 = 0;
            kI.KatOran_3 = 0;
            kI.KatOran_4 = 0;
            kI.KatOran_5 = 0;
            kI.Oran = 0;
            kI.OT = "";
            kI.PIskTip1 = "";
            kI.PIskTip2 = "";
            kI.PIskTip3 = "";
            kI.PIskTip4 = "";
            kI.PIskTip5 = "";
            kI.PIskTip6 = "";
            kI.PIskTip7 = "";
            kI.PIskTip8 = "";
            kI.PIskTip9 = "";
            kI.PIskTip10 = "";
            kI.PIskTip11 = "";
            kI.PIskTip12 = "";
            kI.Tutar = 0;
            // IskNo is the 1-based slot number of the discount type being processed. It starts at
            // zero and goes up by one each time the loop meets a non-general type code that
            // differs from the previous one.
            int IskNo = 0;
            // The device-level switch IsCihazKosulYok ends the pass before any flag is reset.
            // Lines on such a device keep whatever rates and flags they had.
            if (baglanti.Parametre.IsCihazKosulYok)
            {
                return;
            }
            // All twelve blocking flags start false for this pass. Inside the loop, the PIskTip
            // codes of a found result can set any of them. A set flag stops its slot from being
            // filled, makes calculation skip that slot's type, and gets the slot zeroed in the
            // final pass.
            IsIsk1 = false;
            IsIsk2 = false;
            IsIsk3 = false;
            IsIsk4 = false;
            IsIsk5 = false;
            IsIsk6 = false;
            IsIsk7 = false;
            IsIsk8 = false;
            IsIsk9 = false;
            IsIsk10 = false;
            IsIsk11 = false;
            IsIsk12 = false;

            // Lines with CikisTip "B" stop here. Their blocking flags have already been cleared,
            // but no rate has been kept, cleared or recalculated, and Hesapla_KalemTutar is not
            // called.
            if (CikisTip == "B")
            {
                return;
            }
            // Both conversion factors default to 1. A Birim that matches none of Birim1 to Birim5
            // therefore leaves BazMiktar equal to Miktar.
            double payX = 1;
            double paydaX = 1;
            // The first unit field whose name equals Birim supplies the Pay/Payda pair. If two
            // unit fields hold the same name, the lower-numbered one wins because the else-if
            // chain stops at the first match.
            if (Birim == Stok.Birim1)
            {
                payX = Stok.Pay1;
                paydaX = Stok.Payda1;
            }
            else if (Birim == Stok.Birim2)
            {
                payX = Stok.Pay2;
                paydaX = Stok.Payda2;
            }
            else if (Birim == Stok.Birim3)
            {
                payX = Stok.Pay3;
                paydaX = Stok.Payda3;
            }
            else if (Birim == Stok.Birim4)
            {
                payX = Stok.Pay4;
                paydaX = Stok.Payda4;
            }
            else if (Birim == Stok.Birim5)
            {
                payX = Stok.Pay5;
                paydaX = Stok.Payda5;
            }

            // BazMiktar converts the entered quantity into the base unit that Al_KalemIskonto
            // compares against. For example, with Birim equal to Birim2, Pay2 = 1, Payda2 = 12 and
            // Miktar = 3, BazMiktar = 3 * 12 / 1 = 36. With Pay = 4, Payda = 1 and Miktar = 10, it
            // is 2.5. The value is stored on the line, not only used locally.
            BazMiktar = Miktar * paydaX / payX;

            // The condition found for the current entry of a type's kosulList. It is declared
            // outside the loops, so it keeps its last assignment from one entry and one type to
            // the next.
            TKosul kosul = null;
            // Value holders come in three triples: _ktx/_kt/_ksy for customer text, date and
            // number; _stx/_st/_sy for stock; _btx/_bt/_by for the document. They are declared
            // once for the whole pass and only overwritten when a condition reads that source.
            // Al_KalemIskonto receives all nine together with the IsCariAlan, IsStokAlan and
            // IsBelgeAlan flags of the condition.
            string _ktx = "";
            DateTime _kt = DateTime.Now;
            double _ksy = 0;
            string _stx = "";
            DateTime _st = DateTime.Now;
            double _sy = 0;
            string _btx = "";
            DateTime _bt = DateTime.Now;
            double _by = 0;
            // _t holds the DegerTip code of the last document value read. It is passed to
            // Al_KalemIskonto with the document values.
            string _t = "";

            try
            {
                // A single TBelgeClassUtil serves every value read in the pass, including the
                // head-office rereads. It is created with the same baglanti as the line.
                TBelgeClassUtil pCU = new TBelgeClassUtil(baglanti);
                TBelgeClassValue pCV = null;
                // _pTip is the code of the type currently holding slot IskNo. Comparing against it
                // decides when the slot number advances.
                string _pTip = "";
                // hsB means this type's slot is settled for the pass. That happens when a manual
                // value is kept, the slot is blocked, or a result was found. While it is true, no
                // further condition of the type is sent to Al_KalemIskonto. It is reset only when
                // the type code changes.
                bool hsB = false;
                // Types are visited in baglanti.KosulTipList order. That order fixes which slot
                // each type fills, and it lets results found earlier block slots of types visited
                // later.
                for (int j = 0; j < baglanti.KosulTipList.Count; j++)
                {
                    // General types are skipped before the slot counter moves. They never occupy a
                    // slot and never take part in blocking.
                    if (((TKosulTip)baglanti.KosulTipList[j]).IsGenel) continue;
                    bool yyK = false;
                    // yyK turns true when any of the customer's PIsk1 to PIsk12 codes equals this
                    // type's Kod. A type named there is not calculated from conditions for this
                    // customer, and its slot values stay as they are.
                    if (Belge.Cari.PIsk1 == ((TKosulTip)baglanti.KosulTipList[j]).Kod) { yyK = true; }
                    if (Belge.Cari.PIsk2 == ((TKosulTip)baglanti.KosulTipList[j]).Kod) { yyK = true; }
                    if (Belge.Cari.PIsk3 == ((TKosulTip)baglanti.KosulTipList[j]).Kod) { yyK = true; }
                    if (Belge.Cari.PIsk4 == ((TKosulTip)baglanti.KosulTipList[j]).Kod) { yyK = true; }
                    if (Belge.Cari.PIsk5 == ((TKosulTip)baglanti.KosulTipList[j]).Kod) { yyK = true; }
                    if (Belge.Cari.PIsk6 == ((TKosulTip)baglanti.KosulTipList[j]).Kod) { yyK = true; }
                    if (Belge.Cari.PIsk7 == ((TKosulTip)baglanti.KosulTipList[j]).Kod) { yyK = true; }
                    if (Belge.Cari.PIsk8 == ((TKosulTip)baglanti.KosulTipList[j]).Kod) { yyK = true; }
                    if (Belge.Cari.PIsk9 == ((TKosulTip)baglanti.KosulTipList[j]).Kod) { yyK = true; }
                    if (Belge.Cari.PIsk10 == ((TKosulTip)baglanti.KosulTipList[j]).Kod) { yyK = true; }
                    if (Belge.Cari.PIsk11 == ((TKosulTip)baglanti.KosulTipList[j]).Kod) { yyK = true; }
                    if (Belge.Cari.PIsk12 == ((TKosulTip)baglanti.KosulTipList[j]).Kod) { yyK = true; }

                    // The slot counter advances before the yyK test. A type the customer overrides
                    // still uses up its slot number, so later types keep their positions. For
                    // example, in the order general G, then A, A, then B, both A entries share
                    // slot 1 and B takes slot 2, because only a change of code moves IskNo.
                    if (_pTip != ((TKosulTip)baglanti.KosulTipList[j]).Kod)
                    {
                        _pTip = ((TKosulTip)baglanti.KosulTipList[j]).Kod;
                        IskNo++;
                        hsB = false;
                    }

                    // ilkdefa becomes true only when a result is actually written into this type's
                    // slot. It then ends the walk over the type's conditions, so the first
                    // condition in kosulList order that yields an unblocked result wins.
                    bool ilkdefa = false;

                    // Only types the customer does not name in its PIsk codes go through condition
                    // evaluation.
                    if (yyK == false)//Genel Indirimleri Kullanmayan Cari (Perakende vs..)
                    {
                        // Each entry of the type's kosulList is a condition code, turned into a
                        // string with ToString for comparison with KosulKod.
                        for (int yy = 0; yy < ((TKosulTip)baglanti.KosulTipList[j]).kosulList.Count; yy++)
                        {

                            // The scan over baglanti.KosulList has no break, so if several
                            // conditions share a KosulKod, the last one in the list is the one
                            // used.
                            for (int k = 0; k < baglanti.KosulList.Count; k++)
                            {
                                if (((TKosul)baglanti.KosulList[k]).KosulKod == ((TKosulTip)baglanti.KosulTipList[j]).kosulList[yy].ToString())
                                {
                                    kosul = ((TKosul)baglanti.KosulList[k]);
                                }
                            }

                            // For a slot whose rate is above zero and whose Id is below 1 (0 or
                            // -1), the rate is treated as a value not tied to a condition. It is
                            // kept and hsB stops calculation. Any other slot is reset to rate 0
                            // and Id -1 before recalculation. For example, Isk3 = 5 with Isk3Id =
                            // 0 is kept, while Isk3 = 5 with Isk3Id = 42 is cleared and looked up
                            // again. A blocking flag set earlier in the pass also stops
                            // calculation.
                            switch (IskNo)
                            {
                                // Slot 1 belongs to the first distinct non-general type code in
                                // KosulTipList.
                                case 1:
                                    if (this.Isk1 > 0 && this.Isk1Id < 1)
                                    {
                                        hsB = true;
                                    }
                                    else
                                    {
                                        Isk1 = 0;
                                        Isk1Id = -1;
                                    }
                                    if (this.IsIsk1 == true) hsB = true;
                                    break;
                                case 2:
                                    if (this.Isk2 > 0 && this.Isk2Id < 1)
                                    {
                                        hsB = true;
                                    }
                                    else
                                    {
                                        Isk2 = 0;
                                        Isk2Id = -1;
                                    }
                                    if (this.IsIsk2 == true) hsB = true;
                                    break;
                                case 3:
                                    if (this.Isk3 > 0 && this.Isk3Id < 1)
                                    {
                                        hsB = true;
                                    }
                                    else
                                    {
                                        Isk3 = 0;
                                        Isk3Id = -1;
                                    }
                                    if (this.IsIsk3 == true) hsB = true;
                                    break;
                                case 4:
                                    if (this.Isk4 > 0 && this.Isk4Id < 1)
                                    {
                                        hsB = true;
                                    }
                                    else
                                    {
                                        Isk4 = 0;
                                        Isk4Id = -1;
                                    }
                                    if (this.IsIsk4 == true) hsB = true;
                                    break;
                                case 5:
                                    // Slot 5 gets the keep-or-clear rule only when EkParam lacks
                                    // _PRM_BUTCEBLG. With that code present, Isk5 and Isk5Id are
                                    // neither kept nor cleared here. Unless IsIsk5 is set, hsB
                                    // stays false, so a later result can overwrite the existing
                                    // value.
                                    if (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_BUTCEBLG) == -1)
                                    {
                                        if (this.Isk5 > 0 && this.Isk5Id < 1)
                                        {
                                            hsB = true;
                                        }
                                        else
                                        {
                                            Isk5 = 0;
                                            Isk5Id = -1;
                                        }
                                    }
                                    // This flag test sits outside the budget check, so a blocked
                                    // slot 5 is still skipped whether or not _PRM_BUTCEBLG is set.
                                    if (this.IsIsk5 == true) hsB = true;
                                    break;
                                case 6:
                                    if (this.Isk6 > 0 && this.Isk6Id < 1)
                                    {
                                        hsB = true;
                                    }
                                    else
                                    {
                                        Isk6 = 0;
                                        Isk6Id = -1;
                                    }
                                    if (this.IsIsk6 == true) hsB = true;
                                    break;
                                case 7:
                                    if (this.Isk7 > 0 && this.Isk7Id < 1)
                                    {
                                        hsB = true;
                                    }
                                    else
                                    {
                                        Isk7 = 0;
                                        Isk7Id = -1;
                                    }
                                    if (this.IsIsk7 == true) hsB = true;
                                    break;
                                case 8:
                                    if (this.Isk8 > 0 && this.Isk8Id < 1)
                                    {
                                        hsB = true;
                                    }
                                    else
                                    {
                                        Isk8 = 0;
                                        Isk8Id = -1;
                                    }
                                    if (this.IsIsk8 == true) hsB = true;
                                    break;
                                case 9:
                                    if (this.Isk9 > 0 && this.Isk9Id < 1)
                                    {
                                        hsB = true;
                                    }
                                    else
                                    {
                                        Isk9 = 0;
                                        Isk9Id = -1;
                                    }
                                    if (this.IsIsk9 == true) hsB = true;
                                    break;
                                case 10:
                                    if (this.Isk10 > 0 && this.Isk10Id < 1)
                                    {
                                        hsB = true;
                                    }
                                    else
                                    {
                                        Isk10 = 0;
                                        Isk10Id = -1;
                                    }
                                    if (this.IsIsk10 == true) hsB = true;
                                    break;
                                case 11:
                                    if (this.Isk11 > 0 && this.Isk11Id < 1)
                                    {
                                        hsB = true;
                                    }
                                    else
                                    {
                                        Isk11 = 0;
                                        Isk11Id = -1;
                                    }
                                    if (this.IsIsk11 == true) hsB = true;
                                    break;
                                // Slot 12 is the last case. A thirteenth or later distinct type
                                // matches no case here, so its values are neither kept nor
                                // cleared, and a found result for it is not stored in any slot.
                                case 12:
                                    if (this.Isk12 > 0 && this.Isk12Id < 1)
                                    {
                                        hsB = true;
                                    }
                                    else
                                    {
                                        Isk12 = 0;
                                        Isk12Id = -1;
                                    }
                                    if (this.IsIsk12 == true) hsB = true;
                                    break;
                            }

                            // Customer values are converted by DegerTip. "S" gives text, "T" a
                            // date, "F" or "I" a number, and "B" gives 1 for true and 0 for false.
                            // Any other type code leaves the holders unchanged. A value that
                            // cannot be converted throws, and the catch at the end turns that into
                            // an exception with the same message.
                            if (kosul.IsCariAlan == true)
                            {
                                // The customer read here is the document's own Belge.Cari. The
                                // head-office branch further down rereads the same field from a
                                // different customer record.
                                pCV = pCU.Al_CariClassValue(kosul.CariAlan, Belge.Cari);
                                if (pCV.DegerTip == "S")
                                {
                                    _ktx = pCV.Deger.ToString();
                                }
                                else if (pCV.DegerTip == "T")
                                {
                                    _kt = Convert.ToDateTime(pCV.Deger);
                                }
                                else if (pCV.DegerTip == "F")
                                {
                                    _ksy = Convert.ToDouble(pCV.Deger);
                                }
                                else if (pCV.DegerTip == "I")
                                {
                                    _ksy = Convert.ToInt32(pCV.Deger);
                                }
                                else if (pCV.DegerTip == "B")
                                {
                                    _ksy = Convert.ToDouble(Convert.ToBoolean(pCV.Deger));
                                }
                            }
                            if (kosul.IsStokAlan == true)
                            {
                                pCV = pCU.Al_StokClassValue(kosul.StokAlan, Stok);
                                if (pCV.DegerTip == "S")
                                {
                                    _stx = pCV.Deger.ToString();
                                }
                                else if (pCV.DegerTip == "T")
                                {
                                    _st = Convert.ToDateTime(pCV.Deger);
                                }
                                else if (pCV.DegerTip == "F")
                                {
                                    _sy = Convert.ToDouble(pCV.Deger);
                                }
                                else if (pCV.DegerTip == "I")
                                {
                                    _sy = Convert.ToInt32(pCV.Deger);
                                }
                                else if (pCV.DegerTip == "B")
                                {
                                    _sy = Convert.ToDouble(pCV.Deger);
                                }
                            }
                            // Document values are read from Belge. Only this source records its
                            // type code in _t, which is why _t is passed to Al_KalemIskonto
                            // separately.
                            if (kosul.IsBelgeAlan == true)
                            {
                                pCV = pCU.Al_BelgeClassValue(kosul.BelgeAlan, Belge);
                                _t = pCV.DegerTip;
                                if (pCV.DegerTip == "S")
                                {
                                    _btx = pCV.Deger.ToString();
                                }
                                else if (pCV.DegerTip == "T")
                                {
                                    _bt = Convert.ToDateTime(pCV.Deger);
                                }
                                else if (pCV.DegerTip == "F")
                                {
                                    _by = Convert.ToDouble(pCV.Deger);
                                }
                                else if (pCV.DegerTip == "I")
                                {
                                    _by = Convert.ToInt32(pCV.Deger);
                                }
                                else if (pCV.DegerTip == "B")
                                {
                                    _by = Convert.ToDouble(pCV.Deger);
                                }
                            }
                            // The keep-or-clear check runs again after the values are read, this
                            // time without the blocking-flag test. A slot kept by the first switch
                            // is still kept, and a cleared slot has rate 0, so it is cleared
                            // again.
                            switch (IskNo)
                            {
                                case 1:
                                    if (this.Isk1 > 0 && this.Isk1Id < 1)
                                    {
                                        hsB = true;
                                    }
                                    else
                                    {
                                        Isk1 = 0;
                                        Isk1Id = -1;
                                    }
                                    break;
                                case 2:
                                    if (this.Isk2 > 0 && this.Isk2Id < 1)
                                    {
                                        hsB = true;
                                    }
                                    else
                                    {
                                        Isk2 = 0;
                                        Isk2Id = -1;
                                    }
                                    break;
                                case 3:
                                    if (this.Isk3 > 0 && this.Isk3Id < 1)
                                    {
                                        hsB = true;
                                    }
                                    else
                                    {
                                        Isk3 = 0;
                                        Isk3Id = -1;
                                    }
                                    break;
                                case 4:
                                    if (this.Isk4 > 0 && this.Isk4Id < 1)
                                    {
                                        hsB = true;
                                    }
                                    else
                                    {
                                        Isk4 = 0;
                                        Isk4Id = -1;
                                    }
                                    break;
                                case 5:
                                    // The same budget exception as in the first check: with
                                    // _PRM_BUTCEBLG present, slot 5 is left untouched here as
                                    // well.
                                    if (baglanti.Parametre.EkParam.IndexOf(baglanti.Parametre._PRM_BUTCEBLG) == -1)
                                    {
                                        if (this.Isk5 > 0 && this.Isk5Id < 1)
                                        {
                                            hsB = true;
                                        }
                                        else
                                        {
                                            Isk5 = 0;
                                            Isk5Id = -1;
                                        }
                                    }
                                    break;
                                case 6:
                                    if (this.Isk6 > 0 && this.Isk6Id < 1)
                                    {
                                        hsB = true;
                                    }
                                    else
                                    {
                                        Isk6 = 0;
                                        Isk6Id = -1;
                                    }
                                    break;
                                case 7:
                                    if (this.Isk7 > 0 && this.Isk7Id < 1)
                                    {
                                        hsB = true;
                                    }
                                    else
                                    {
                                        Isk7 = 0;
                                        Isk7Id = -1;
                                    }
                                    break;
                                case 8:
                                    if (this.Isk8 > 0 && this.Isk8Id < 1)
                                    {
                                        hsB = true;
                                    }
                                    else
                                    {
                                        Isk8 = 0;
                                        Isk8Id = -1;
                                    }
                                    break;
                                case 9:
                                    if (this.Isk9 > 0 && this.Isk9Id < 1)
                                    {
                                        hsB = true;
                                    }
                                    else
                                    {
                                        Isk9 = 0;
                                        Isk9Id = -1;
                                    }
                                    break;
                                case 10:
                                    if (this.Isk10 > 0 && this.Isk10Id < 1)
                                    {
                                        hsB = true;
                                    }
                                    else
                                    {
                                        Isk10 = 0;
                                        Isk10Id = -1;
                                    }
                                    break;
                                case 11:
                                    if (this.Isk11 > 0 && this.Isk11Id < 1)
                                    {
                                        hsB = true;
                                    }
                                    else
                                    {
                                        Isk11 = 0;
                                        Isk11Id = -1;
                                    }
                                    break;
                                case 12:
                                    if (this.Isk12 > 0 && this.Isk12Id < 1)
                                    {
                                        hsB = true;
                                    }
                                    else
                                    {
                                        Isk12 = 0;
                                        Isk12Id = -1;
                                    }
                                    break;
                            }
                            //Hesapla basılmamışsa, hesapla
                            if (hsB == false)
                            {
                                // Only reached while hsB is false, that is, when the slot is
                                // neither kept, blocked nor already filled for this type. The call
                                // gets the type code, all nine value holders, the document date
                                // BTarih, BazMiktar and the condition's field names, field types
                                // and source flags.
                                kI = Al_KalemIskonto(_pTip, _ktx, _kt, _ksy, _stx, _st, _sy, _btx, _bt, _by, Belge.BTarih, BazMiktar, kosul.KosulKod, kosul.CariAlanTip,
                                    kosul.StokAlanTip, kosul.BelgeAlanTip, kosul.IsCariAlan, kosul.IsStokAlan, kosul.IsBelgeAlan, kosul.StokAlan, _t, isSonda);

                                // An Id of -999 is the result that sends control to the
                                // head-office fallback instead of storing anything. Any other Id,
                                // including a real rate of zero, counts as a result and is
                                // applied.
                                if (kI.Id != -999)
                                {
                                    // Before the result is stored, its PIskTip codes are matched
                                    // against every non-general type. iskNo2 counts non-general
                                    // entries one by one, without merging consecutive equal codes,
                                    // to find the slot each blocking code refers to.
                                    bool bgl = false;
                                    int iskNo2 = 0;
                                    for (int k = 0; k < baglanti.KosulTipList.Count; k++)
                                    {
                                        if (((TKosulTip)baglanti.KosulTipList[k]).IsGenel) continue;
                                        iskNo2++;
                                        bgl = false;

                                        // Any of the twelve codes can point at any type, including
                                        // the type that produced the result. For example, if the
                                        // slot 1 result has PIskTip2 equal to the Kod of the slot
                                        // 3 type, slot 3 is blocked. When the loop reaches that
                                        // type, the first switch sees IsIsk3 and skips
                                        // calculation.
                                        if (kI.PIskTip1 == ((TKosulTip)baglanti.KosulTipList[k]).Kod) { bgl = true; }
                                        if (kI.PIskTip2 == ((TKosulTip)baglanti.KosulTipList[k]).Kod) { bgl = true; }
                                        if (kI.PIskTip3 == ((TKosulTip)baglanti.KosulTipList[k]).Kod) { bgl = true; }
                                        if (kI.PIskTip4 == ((TKosulTip)baglanti.KosulTipList[k]).Kod) { bgl = true; }
                                        if (kI.PIskTip5 == ((TKosulTip)baglanti.KosulTipList[k]).Kod) { bgl = true; }
                                        if (kI.PIskTip6 == ((TKosulTip)baglanti.KosulTipList[k]).Kod) { bgl = true; }
                                        if (kI.PIskTip7 == ((TKosulTip)baglanti.KosulTipList[k]).Kod) { bgl = true; }
                                        if (kI.PIskTip8 == ((TKosulTip)baglanti.KosulTipList[k]).Kod) { bgl = true; }
                                        if (kI.PIskTip9 == ((TKosulTip)baglanti.KosulTipList[k]).Kod) { bgl = true; }
                                        if (kI.PIskTip10 == ((TKosulTip)baglanti.KosulTipList[k]).Kod) { bgl = true; }
                                        if (kI.PIskTip11 == ((TKosulTip)baglanti.KosulTipList[k]).Kod) { bgl = true; }
                                        if (kI.PIskTip12 == ((TKosulTip)baglanti.KosulTipList[k]).Kod) { bgl = true; }

                                        // Blocking sets the flag and zeroes the rate and its four
                                        // factors. The slot's Id is left unchanged. A slot already
                                        // filled earlier in the pass is wiped as well.
                                        if (bgl == true)
                                        {
                                            switch (iskNo2)
                                            {
                                                // A result that blocks its own slot is never stored.
                                                // The flag set here makes the `!IsIskN` check in the
                                                // next switch fail, and hsB is still set afterwards.
                                                case 1:
                                                    IsIsk1 = true;
                                                    Isk1 = 0;
                                                    Isk1KO1 = 0;
                                                    Isk1KO2 = 0;
                                                    Isk1KO3 = 0;
                                                    Isk1KO4 = 0;
                                                    break;
                                                case 2:
                                                    IsIsk2 = true;
                                                    Isk2 = 0;
                                                    Isk2KO1 = 0;
                                                    Isk2KO2 = 0;
                                                    Isk2KO3 = 0;
                                                    Isk2KO4 = 0;
                                                    break;
                                                case 3:
                                                    IsIsk3 = true;
                                                    Isk3 = 0;
                                                    Isk3KO1 = 0;
                                                    Isk3KO2 = 0;
                                                    Isk3KO3 = 0;
                                                    Isk3KO4 = 0;
                                                    break;
                                                case 4:
                                                    IsIsk4 = true;
                                                    Isk4 = 0;
                                                    Isk4KO1 = 0;
                                                    Isk4KO2 = 0;
                                                    Isk4KO3 = 0;
                                                    Isk4KO4 = 0;
                                                    break;
                                                case 5:
                                                    IsIsk5 = true;
                                                    Isk5 = 0;
                                                    Isk5KO1 = 0;
                                                    Isk5KO2 = 0;
                                                    Isk5KO3 = 0;
                                                    Isk5KO4 = 0;
                                                    break;
                                                case 6:
                                                    IsIsk6 = true;
                                                    Isk6 = 0;
                                                    Isk6KO1 = 0;
                                                    Isk6KO2 = 0;
                                                    Isk6KO3 = 0;
                                                    Isk6KO4 = 0;
                                                    break;
                                                case 7:
                                                    IsIsk7 = true;
                                                    Isk7 = 0;
                                                    Isk7KO1 = 0;
                                                    Isk7KO2 = 0;
                                                    Isk7KO3 = 0;
                                                    Isk7KO4 = 0;
                                                    break;
                                                case 8:
                                                    IsIsk8 = true;
                                                    Isk8 = 0;
                                                    Isk8KO1 = 0;
                                                    Isk8KO2 = 0;
                                                    Isk8KO3 = 0;
                                                    Isk8KO4 = 0;
                                                    break;
                                                case 9:
                                                    IsIsk9 = true;
                                                    Isk9 = 0;
                                                    Isk9KO1 = 0;
                                                    Isk9KO2 = 0;
                                                    Isk9KO3 = 0;
                                                    Isk9KO4 = 0;
                                                    break;
                                                case 10:
                                                    IsIsk10 = true;
                                                    Isk10 = 0;
                                                    Isk10KO1 = 0;
                                                    Isk10KO2 = 0;
                                                    Isk10KO3 = 0;
                                                    Isk10KO4 = 0;
                                                    break;
                                                case 11:
                                                    IsIsk11 = true;
                                                    Isk11 = 0;
                                                    Isk11KO1 = 0;
                                                    Isk11KO2 = 0;
                                                    Isk11KO3 = 0;
                                                    Isk11KO4 = 0;
                                                    break;
                                                case 12:
                                                    IsIsk12 = true;
                                                    Isk12 = 0;
                                                    Isk12KO1 = 0;
                                                    Isk12KO2 = 0;
                                                    Isk12KO3 = 0;
                                                    Isk12KO4 = 0;
                                                    break;
                                            }
                                        }
                                    }
                                    // An unblocked result is copied into the slot: Id, Oran and
                                    // KatOran_1 to KatOran_4. KatOran_5 has no slot field and is
                                    // not copied. ilkdefa is set so that no later condition of
                                    // this type is tried.
                                    switch (IskNo)
                                    {
                                        case 1:
                                            if (!this.IsIsk1)
                                            {
                                                Isk1Id = kI.Id;
                                                Isk1 = kI.Oran;
                                                Isk1KO1 = kI.KatOran_1;
                                                Isk1KO2 = kI.KatOran_2;
                                                Isk1KO3 = kI.KatOran_3;
                                                Isk1KO4 = kI.KatOran_4;
                                                ilkdefa = true;
                                            }
                                            break;
                                        case 2:
                                            if (!this.IsIsk2)
                                            {
                                                Isk2Id = kI.Id;
                                                Isk2 = kI.Oran;
                                                Isk2KO1 = kI.KatOran_1;
                                                Isk2KO2 = kI.KatOran_2;
                                                Isk2KO3 = kI.KatOran_3;
                                                Isk2KO4 = kI.KatOran_4;
                                                ilkdefa = true;
                                            }
                                            break;
                                        case 3:
                                            if (!this.IsIsk3)
                                            {
                                                Isk3Id = kI.Id;
                                                Isk3 = kI.Oran;
                                                Isk3KO1 = kI.KatOran_1;
                                                Isk3KO2 = kI.KatOran_2;
                                                Isk3KO3 = kI.KatOran_3;
                                                Isk3KO4 = kI.KatOran_4;
                                                ilkdefa = true;
                                            }
                                            break;
                                        case 4:
                                            if (!this.IsIsk4)
                                            {
                                                Isk4Id = kI.Id;
                                                Isk4 = kI.Oran;
                                                Isk4KO1 = kI.KatOran_1;
                                                Isk4KO2 = kI.KatOran_2;
                                                Isk4KO3 = kI.KatOran_3;
                                                Isk4KO4 = kI.KatOran_4;
                                                ilkdefa = true;
                                            }
                                            break;
                                        case 5:
                                            if (!this.IsIsk5)
                                            {
                                                Isk5Id = kI.Id;
                                                Isk5 = kI.Oran;
                                                Isk5KO1 = kI.KatOran_1;
                                                Isk5KO2 = kI.KatOran_2;
                                                Isk5KO3 = kI.KatOran_3;
                                                Isk5KO4 = kI.KatOran_4;
                                                ilkdefa = true;
                                            }
                                            break;
                                        case 6:
                                            if (!this.IsIsk6)
                                            {
                                                Isk6Id = kI.Id;
                                                Isk6 = kI.Oran;
                                                Isk6KO1 = kI.KatOran_1;
                                                Isk6KO2 = kI.KatOran_2;
                                                Isk6KO3 = kI.KatOran_3;
                                                Isk6KO4 = kI.KatOran_4;
                                                ilkdefa = true;
                                            }
                                            break;
                                        case 7:
                                            if (!this.IsIsk7)
                                            {
                                                Isk7Id = kI.Id;
                                                Isk7 = kI.Oran;
                                                Isk7KO1 = kI.KatOran_1;
                                                Isk7KO2 = kI.KatOran_2;
                                                Isk7KO3 = kI.KatOran_3;
                                                Isk7KO4 = kI.KatOran_4;
                                                ilkdefa = true;
                                            }
                                            break;
                                        case 8:
                                            if (!this.IsIsk8)
                                            {
                                                Isk8Id = kI.Id;
                                                Isk8 = kI.Oran;
                                                Isk8KO1 = kI.KatOran_1;
                                                Isk8KO2 = kI.KatOran_2;
                                                Isk8KO3 = kI.KatOran_3;
                                                Isk8KO4 = kI.KatOran_4;
                                                ilkdefa = true;
                                            }
                                            break;
                                        case 9:
                                            if (!this.IsIsk9)
                                            {
                                                Isk9Id = kI.Id;
                                                Isk9 = kI.Oran;
                                                Isk9KO1 = kI.KatOran_1;
                                                Isk9KO2 = kI.KatOran_2;
                                                Isk9KO3 = kI.KatOran_3;
                                                Isk9KO4 = kI.KatOran_4;
                                                ilkdefa = true;
                                            }
                                            break;
                                        case 10:
                                            if (!this.IsIsk10)
                                            {
                                                Isk10Id = kI.Id;
                                                Isk10 = kI.Oran;
                                                Isk10KO1 = kI.KatOran_1;
                                                Isk10KO2 = kI.KatOran_2;
                                                Isk10KO3 = kI.KatOran_3;
                                                Isk10KO4 = kI.KatOran_4;
                                                ilkdefa = true;
                                            }
                                            break;
                                        case 11:
                                            if (!this.IsIsk11)
                                            {
                                                Isk11Id = kI.Id;
                                                Isk11 = kI.Oran;
                                                Isk11KO1 = kI.KatOran_1;
                                                Isk11KO2 = kI.KatOran_2;
                                                Isk11KO3 = kI.KatOran_3;
                                                Isk11KO4 = kI.KatOran_4;
                                                ilkdefa = true;
                                            }
                                            break;
                                        case 12:
                                            if (!this.IsIsk12)
                                            {
                                                Isk12Id = kI.Id;
                                                Isk12 = kI.Oran;
                                                Isk12KO1 = kI.KatOran_1;
                                                Isk12KO2 = kI.KatOran_2;
                                                Isk12KO3 = kI.KatOran_3;
                                                Isk12KO4 = kI.KatOran_4;
                                                ilkdefa = true;
                                            }
                                            break;
                                    }
                                    // hsB is set even when the slot was blocked and nothing was
                                    // stored. The remaining conditions of the type are still
                                    // walked, but none reaches Al_KalemIskonto.
                                    hsB = true;
                                }
                                else if (Belge.Cari.IsMrkIskonto && Belge.Cari.MerkezCariKod != "")
                                {
                                    // The fallback runs only when the first lookup returned -999,
                                    // the customer has IsMrkIskonto set and MerkezCariKod is not
                                    // empty. A separate TCari on the same baglanti holds the
                                    // head-office record.
                                    TCari kCari = new TCari(baglanti);
                                    // Only the customer values are taken from the head-office
                                    // record. When Kayit_Ac fails, no value is reread, and the
                                    // holders keep what was read from the document's own customer.
                                    if (kCari.Kayit_Ac(Belge.Cari.MerkezCariKod) == true)
                                    {
                                        if (kosul.IsCariAlan == true)
                                        {
                                            pCV = pCU.Al_CariClassValue(kosul.CariAlan, kCari);
                                            if (pCV.DegerTip == "S")
                                            {
                                                _ktx = pCV.Deger.ToString();
                                            }
                                            else if (pCV.DegerTip == "T")
                                            {
                                                _kt = Convert.ToDateTime(pCV.Deger);
                                            }
                                            else if (pCV.DegerTip == "F")
                                            {
                                                _ksy = Convert.ToDouble(pCV.Deger);
                                            }
                                            else if (pCV.DegerTip == "I")
                                            {
                                                _ksy = Convert.ToInt32(pCV.Deger);
                                            }
                                            else if (pCV.DegerTip == "B")
                                            {
                                                _ksy = Convert.ToDouble(Convert.ToBoolean(pCV.Deger));
                                            }
                                        }
                                        // Stock and document values are reread from the same Stok
                                        // and Belge as the first attempt. Only the customer source
                                        // differs between the two lookups.
                                        if (kosul.IsStokAlan == true)
                                        {
                                            pCV = pCU.Al_StokClassValue(kosul.StokAlan, Stok);
                                            if (pCV.DegerTip == "S")
                                            {
                                                _stx = pCV.Deger.ToString();
                                            }
                                            else if (pCV.DegerTip == "T")
                                            {
                                                _st = Convert.ToDateTime(pCV.Deger);
                                            }
                                            else if (pCV.DegerTip == "F")
                                            {
                                                _sy = Convert.ToDouble(pCV.Deger);
                                            }
                                            else if (pCV.DegerTip == "I")
                                            {
                                                _sy = Convert.ToInt32(pCV.Deger);
                                            }
                                            else if (pCV.DegerTip == "B")
                                            {
                                                _sy = Convert.ToDouble(pCV.Deger);
                                            }
                                        }
                                        if (kosul.IsBelgeAlan == true)
                                        {
                                            pCV = pCU.Al_BelgeClassValue(kosul.BelgeAlan, Belge);
                                            _t = pCV.DegerTip;
                                            if (pCV.DegerTip == "S")
                                            {
                                                _btx = pCV.Deger.ToString();
                                            }
                                            else if (pCV.DegerTip == "T")
                                            {
                                                _bt = Convert.ToDateTime(pCV.Deger);
                                            }
                                            else if (pCV.DegerTip == "F")
                                            {
                                                _by = Convert.ToDouble(pCV.Deger);
                                            }
                                            else if (pCV.DegerTip == "I")
                                            {
                                                _by = Convert.ToInt32(pCV.Deger);
                                            }
                                            else if (pCV.DegerTip == "B")
                                            {
                                                _by = Convert.ToDouble(pCV.Deger);
                                            }
                                        }
                                    }
                                    // The head-office record is disposed before the second lookup.
                                    // Every value it supplied has already been copied into the
                                    // holders.
                                    kCari.Dispose();
                                    kCari = null;
                                    // The second lookup runs whether or not Kayit_Ac succeeded. On
                                    // failure it repeats the first lookup with the same inputs.
                                    kI = Al_KalemIskonto(_pTip, _ktx, _kt, _ksy, _stx, _st, _sy, _btx, _bt, _by, Belge.BTarih, BazMiktar, kosul.KosulKod, kosul.CariAlanTip,
                                        kosul.StokAlanTip, kosul.BelgeAlanTip, kosul.IsCariAlan, kosul.IsStokAlan, kosul.IsBelgeAlan, kosul.StokAlan, _t, isSonda);

                                    // A head-office result is handled exactly like a direct one:
                                    // its PIskTip codes block slots first, then it fills the
                                    // current slot unless that slot is blocked.
                                    if (kI.Id != -999)
                                    {
                                        bool bgl = false;
                                        int iskNo2 = 0;
                                        for (int k = 0; k < baglanti.KosulTipList.Count; k++)
                                        {
                                            // Slot numbering here follows the same rule as the
                                            // first blocking pass, counting every non-general
                                            // entry.
                                            if (((TKosulTip)baglanti.KosulTipList[k]).IsGenel) continue;
                                            iskNo2++;
                                            bgl = false;

                                            if (kI.PIskTip1 == ((TKosulTip)baglanti.KosulTipList[k]).Kod) { bgl = true; }
                                            if (kI.PIskTip2 == ((TKosulTip)baglanti.KosulTipList[k]).Kod) { bgl = true; }
                                            if (kI.PIskTip3 == ((TKosulTip)baglanti.KosulTipList[k]).Kod) { bgl = true; }
                                            if (kI.PIskTip4 == ((TKosulTip)baglanti.KosulTipList[k]).Kod) { bgl = true; }
                                            if (kI.PIskTip5 == ((TKosulTip)baglanti.KosulTipList[k]).Kod) { bgl = true; }
                                            if (kI.PIskTip6 == ((TKosulTip)baglanti.KosulTipList[k]).Kod) { bgl = true; }
                                            if (kI.PIskTip7 == ((TKosulTip)baglanti.KosulTipList[k]).Kod) { bgl = true; }
                                            if (kI.PIskTip8 == ((TKosulTip)baglanti.KosulTipList[k]).Kod) { bgl = true; }
                                            if (kI.PIskTip9 == ((TKosulTip)baglanti.KosulTipList[k]).Kod) { bgl = true; }
                                            if (kI.PIskTip10 == ((TKosulTip)baglanti.KosulTipList[k]).Kod) { bgl = true; }
                                            if (kI.PIskTip11 == ((TKosulTip)baglanti.KosulTipList[k]).Kod) { bgl = true; }
                                            if (kI.PIskTip12 == ((TKosulTip)baglanti.KosulTipList[k]).Kod) { bgl = true; }

                                            // As in the direct case, blocking zeroes the rate and
                                            // factors but keeps the slot's Id.
                                            if (bgl == true)
                                            {
                                                switch (iskNo2)
                                                {
                                                    case 1:
                                                        IsIsk1 = true;
                                                        Isk1 = 0;
                                                        Isk1KO1 = 0;
                                                        Isk1KO2 = 0;
                                                        Isk1KO3 = 0;
                                                        Isk1KO4 = 0;
                                                        break;
                                                    case 2:
                                                        IsIsk2 = true;
                                                        Isk2 = 0;
                                                        Isk2KO1 = 0;
                                                        Isk2KO2 = 0;
                                                        Isk2KO3 = 0;
                                                        Isk2KO4 = 0;
                                                        break;
                                                    case 3:
                                                        IsIsk3 = true;
                                                        Isk3 = 0;
                                                        Isk3KO1 = 0;
                                                        Isk3KO2 = 0;
                                                        Isk3KO3 = 0;
                                                        Isk3KO4 = 0;
                                                        break;
                                                    case 4:
                                                        IsIsk4 = true;
                                                        Isk4 = 0;
                                                        Isk4KO1 = 0;
                                                        Isk4KO2 = 0;
                                                        Isk4KO3 = 0;
                                                        Isk4KO4 = 0;
                                                        break;
                                                    case 5:
                                                        IsIsk5 = true;
                                                        Isk5 = 0;
                                                        Isk5KO1 = 0;
                                                        Isk5KO2 = 0;
                                                        Isk5KO3 = 0;
                                                        Isk5KO4 = 0;
                                                        break;
                                                    case 6:
                                                        IsIsk6 = true;
                                                        Isk6 = 0;
                                                        Isk6KO1 = 0;
                                                        Isk6KO2 = 0;
                                                        Isk6KO3 = 0;
                                                        Isk6KO4 = 0;
                                                        break;
                                                    case 7:
                                                        IsIsk7 = true;
                                                        Isk7 = 0;
                                                        Isk7KO1 = 0;
                                                        Isk7KO2 = 0;
                                                        Isk7KO3 = 0;
                                                        Isk7KO4 = 0;
                                                        break;
                                                    case 8:
                                                        IsIsk8 = true;
                                                        Isk8 = 0;
                                                        Isk8KO1 = 0;
                                                        Isk8KO2 = 0;
                                                        Isk8KO3 = 0;
                                                        Isk8KO4 = 0;
                                                        break;
                                                    case 9:
                                                        IsIsk9 = true;
                                                        Isk9 = 0;
                                                        Isk9KO1 = 0;
                                                        Isk9KO2 = 0;
                                                        Isk9KO3 = 0;
                                                        Isk9KO4 = 0;
                                                        break;
                                                    case 10:
                                                        IsIsk10 = true;
                                                        Isk10 = 0;
                                                        Isk10KO1 = 0;
                                                        Isk10KO2 = 0;
                                                        Isk10KO3 = 0;
                                                        Isk10KO4 = 0;
                                                        break;
                                                    case 11:
                                                        IsIsk11 = true;
                                                        Isk11 = 0;
                                                        Isk11KO1 = 0;
                                                        Isk11KO2 = 0;
                                                        Isk11KO3 = 0;
                                                        Isk11KO4 = 0;
                                                        break;
                                                    case 12:
                                                        IsIsk12 = true;
                                                        Isk12 = 0;
                                                        Isk12KO1 = 0;
                                                        Isk12KO2 = 0;
                                                        Isk12KO3 = 0;
                                                        Isk12KO4 = 0;
                                                        break;
                                                }
                                            }
                                        }
                                        // The slot takes the head-office result's Id, rate and
                                        // first four factors. ilkdefa is set so the type's walk
                                        // stops after this condition.
                                        switch (IskNo)
                                        {
                                            case 1:
                                                if (!this.IsIsk1)
                                                {
                                                    Isk1Id = kI.Id;
                                                    Isk1 = kI.Oran;
                                                    Isk1KO1 = kI.KatOran_1;
                                                    Isk1KO2 = kI.KatOran_2;
                                                    Isk1KO3 = kI.KatOran_3;
                                                    Isk1KO4 = kI.KatOran_4;
                                                    ilkdefa = true;
                                                }
                                                break;
                                            case 2:
                                                if (!this.IsIsk2)
                                                {
                                                    Isk2Id = kI.Id;
                                                    Isk2 = kI.Oran;
                                                    Isk2KO1 = kI.KatOran_1;
                                                    Isk2KO2 = kI.KatOran_2;
                                                    Isk2KO3 = kI.KatOran_3;
                                                    Isk2KO4 = kI.KatOran_4;
                                                    ilkdefa = true;
                                                }
                                                break;
                                            case 3:
                                                if (!this.IsIsk3)
                                                {
                                                    Isk3Id = kI.Id;
                                                    Isk3 = kI.Oran;
                                                    Isk3KO1 = kI.KatOran_1;
                                                    Isk3KO2 = kI.KatOran_2;
                                                    Isk3KO3 = kI.KatOran_3;
                                                    Isk3KO4 = kI.KatOran_4;
                                                    ilkdefa = true;
                                                }
                                                break;
                                            case 4:
                                                if (!this.IsIsk4)
                                                {
                                                    Isk4Id = kI.Id;
                                                    Isk4 = kI.Oran;
                                                    Isk4KO1 = kI.KatOran_1;
                                                    Isk4KO2 = kI.KatOran_2;
                                                    Isk4KO3 = kI.KatOran_3;
                                                    Isk4KO4 = kI.KatOran_4;
                                                    ilkdefa = true;
                                                }
                                                break;
                                            case 5:
                                                if (!this.IsIsk5)
                                                {
                                                    Isk5Id = kI.Id;
                                                    Isk5 = kI.Oran;
                                                    Isk5KO1 = kI.KatOran_1;
                                                    Isk5KO2 = kI.KatOran_2;
                                                    Isk5KO3 = kI.KatOran_3;
                                                    Isk5KO4 = kI.KatOran_4;
                                                    ilkdefa = true;
                                                }
                                                break;
                                            case 6:
                                                if (!this.IsIsk6)
                                                {
                                                    Isk6Id = kI.Id;
                                                    Isk6 = kI.Oran;
                                                    Isk6KO1 = kI.KatOran_1;
                                                    Isk6KO2 = kI.KatOran_2;
                                                    Isk6KO3 = kI.KatOran_3;
                                                    Isk6KO4 = kI.KatOran_4;
                                                    ilkdefa = true;
                                                }
                                                break;
                                            case 7:
                                                if (!this.IsIsk7)
                                                {
                                                    Isk7Id = kI.Id;
                                                    Isk7 = kI.Oran;
                                                    Isk7KO1 = kI.KatOran_1;
                                                    Isk7KO2 = kI.KatOran_2;
                                                    Isk7KO3 = kI.KatOran_3;
                                                    Isk7KO4 = kI.KatOran_4;
                                                    ilkdefa = true;
                                                }
                                                break;
                                            case 8:
                                                if (!this.IsIsk8)
                                                {
                                                    Isk8Id = kI.Id;
                                                    Isk8 = kI.Oran;
                                                    Isk8KO1 = kI.KatOran_1;
                                                    Isk8KO2 = kI.KatOran_2;
                                                    Isk8KO3 = kI.KatOran_3;
                                                    Isk8KO4 = kI.KatOran_4;
                                                    ilkdefa = true;
                                                }
                                                break;
                                            case 9:
                                                if (!this.IsIsk9)
                                                {
                                                    Isk9Id = kI.Id;
                                                    Isk9 = kI.Oran;
                                                    Isk9KO1 = kI.KatOran_1;
                                                    Isk9KO2 = kI.KatOran_2;
                                                    Isk9KO3 = kI.KatOran_3;
                                                    Isk9KO4 = kI.KatOran_4;
                                                    ilkdefa = true;
                                                }
                                                break;
                                            case 10:
                                                if (!this.IsIsk10)
                                                {
                                                    Isk10Id = kI.Id;
                                                    Isk10 = kI.Oran;
                                                    Isk10KO1 = kI.KatOran_1;
                                                    Isk10KO2 = kI.KatOran_2;
                                                    Isk10KO3 = kI.KatOran_3;
                                                    Isk10KO4 = kI.KatOran_4;
                                                    ilkdefa = true;
                                                }
                                                break;
                                            case 11:
                                                if (!this.IsIsk11)
                                                {
                                                    Isk11Id = kI.Id;
                                                    Isk11 = kI.Oran;
                                                    Isk11KO1 = kI.KatOran_1;
                                                    Isk11KO2 = kI.KatOran_2;
                                                    Isk11KO3 = kI.KatOran_3;
                                                    Isk11KO4 = kI.KatOran_4;
                                                    ilkdefa = true;
                                                }
                                                break;
                                            case 12:
                                                if (!this.IsIsk12)
                                                {
                                                    Isk12Id = kI.Id;
                                                    Isk12 = kI.Oran;
                                                    Isk12KO1 = kI.KatOran_1;
                                                    Isk12KO2 = kI.KatOran_2;
                                                    Isk12KO3 = kI.KatOran_3;
                                                    Isk12KO4 = kI.KatOran_4;
                                                    ilkdefa = true;
                                                }
                                                break;
                                        }
                                        // The type's slot is settled whether or not anything was
                                        // stored.
                                        hsB = true;
                                    }
                                }
                            }

                            // The first applied result ends the walk over this type's conditions.
                            // For example, if the first condition yields -999 with no fallback and
                            // the second yields a result, the second is stored and the third is
                            // never tried.
                            if (ilkdefa == true) break;
                        }//yy
                    } // If yyK==false
                }
                // Every slot flagged as blocked ends the pass with zero rate and factors, whatever
                // the order in which blocking and filling happened. Ids are left as they are.
                if (this.IsIsk1 == true)
                {
                    this.Isk1 = 0; this.Isk1KO1 = 0; this.Isk1KO2 = 0; this.Isk1KO3 = 0; this.Isk1KO4 = 0;
                }
                if (this.IsIsk2 == true)
                {
                    this.Isk2 = 0; this.Isk2KO1 = 0; this.Isk2KO2 = 0; this.Isk2KO3 = 0; this.Isk2KO4 = 0;
                }
                if (this.IsIsk3 == true)
                {
                    this.Isk3 = 0; this.Isk3KO1 = 0; this.Isk3KO2 = 0; this.Isk3KO3 = 0; this.Isk3KO4 = 0;
                }
                if (this.IsIsk4 == true)
                {
                    this.Isk4 = 0; this.Isk4KO1 = 0; this.Isk4KO2 = 0; this.Isk4KO3 = 0; this.Isk4KO4 = 0;
                }
                if (this.IsIsk5 == true)
                {
                    this.Isk5 = 0; this.Isk5KO1 = 0; this.Isk5KO2 = 0; this.Isk5KO3 = 0; this.Isk5KO4 = 0;
                }
                if (this.IsIsk6 == true)
                {
                    this.Isk6 = 0; this.Isk6KO1 = 0; this.Isk6KO2 = 0; this.Isk6KO3 = 0; this.Isk6KO4 = 0;
                }
                if (this.IsIsk7 == true)
                {
                    this.Isk7 = 0; this.Isk7KO1 = 0; this.Isk7KO2 = 0; this.Isk7KO3 = 0; this.Isk7KO4 = 0;
                }
                if (this.IsIsk8 == true)
                {
                    this.Isk8 = 0; this.Isk8KO1 = 0; this.Isk8KO2 = 0; this.Isk8KO3 = 0; this.Isk8KO4 = 0;
                }
                if (this.IsIsk9 == true)
                {
                    this.Isk9 = 0; this.Isk9KO1 = 0; this.Isk9KO2 = 0; this.Isk9KO3 = 0; this.Isk9KO4 = 0;
                }
                if (this.IsIsk10 == true)
                {
                    this.Isk10 = 0; this.Isk10KO1 = 0; this.Isk10KO2 = 0; this.Isk10KO3 = 0; this.Isk10KO4 = 0;
                }
                if (this.IsIsk11 == true)
                {
                    this.Isk11 = 0; this.Isk11KO1 = 0; this.Isk11KO2 = 0; this.Isk11KO3 = 0; this.Isk11KO4 = 0;
                }
                if (this.IsIsk12 == true)
                {
                    this.Isk12 = 0; this.Isk12KO1 = 0; this.Isk12KO2 = 0; this.Isk12KO3 = 0; this.Isk12KO4 = 0;
                }

                // Slots flagged by eIsIsk1 to eIsIsk10 also get zero rate and factors, after all
                // condition results are in. This does not touch their Ids or the IsIsk flags.
                if (this.eIsIsk1 == true)
                {
                    Isk1 = 0; Isk1KO1 = 0; Isk1KO2 = 0; Isk1KO3 = 0; Isk1KO4 = 0;
                }
                if (this.eIsIsk2 == true)
                {
                    Isk2 = 0; Isk2KO1 = 0; Isk2KO2 = 0; Isk2KO3 = 0; Isk2KO4 = 0;
                }
                if (this.eIsIsk3 == true)
                {
                    Isk3 = 0; Isk3KO1 = 0; Isk3KO2 = 0; Isk3KO3 = 0; Isk3KO4 = 0;
                }
                if (this.eIsIsk4 == true)
                {
                    Isk4 = 0; Isk4KO1 = 0; Isk4KO2 = 0; Isk4KO3 = 0; Isk4KO4 = 0;
                }
                if (this.eIsIsk5 == true)
                {
                    Isk5 = 0; Isk5KO1 = 0; Isk5KO2 = 0; Isk5KO3 = 0; Isk5KO4 = 0;
                }
                if (this.eIsIsk6 == true)
                {
                    Isk6 = 0; Isk6KO1 = 0; Isk6KO2 = 0; Isk6KO3 = 0; Isk6KO4 = 0;
                }
                if (this.eIsIsk7 == true)
                {
                    Isk7 = 0; Isk7KO1 = 0; Isk7KO2 = 0; Isk7KO3 = 0; Isk7KO4 = 0;
                }
                if (this.eIsIsk8 == true)
                {
                    Isk8 = 0; Isk8KO1 = 0; Isk8KO2 = 0; Isk8KO3 = 0; Isk8KO4 = 0;
                }
                if (this.eIsIsk9 == true)
                {
                    Isk9 = 0; Isk9KO1 = 0; Isk9KO2 = 0; Isk9KO3 = 0; Isk9KO4 = 0;
                }
                if (this.eIsIsk10 == true)
                {
                    Isk10 = 0; Isk10KO1 = 0; Isk10KO2 = 0; Isk10KO3 = 0; Isk10KO4 = 0;
                }

                // The line amounts are recomputed from the final slot values. Belge.IsKdvDah
                // decides the first argument, and the second is always false. This runs only when
                // the pass got past every guard.
                if (Belge.IsKdvDah == true)
                    Hesapla_KalemTutar(true, false);
                else
                    Hesapla_KalemTutar(false, false);
                // pCU is released only on the normal path. An exception skips this line.
                pCU = null;
            }
            catch (Exception ex)
            {
                // Any failure in the pass, such as a value that cannot be converted, reaches the
                // caller as a new Exception carrying only the original message. Slot fields
                // changed before the failure stay changed, and Hesapla_KalemTutar is not run.
                throw new Exception(ex.Message);
            }
        }
    }
}
