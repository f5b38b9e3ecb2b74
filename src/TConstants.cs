using System;

namespace MelmeFen
{
    /// <summary>
    /// Work types of ActivityController.Splash_StartActivity.
    /// </summary>
    public class TConstants
    {
        public const int WORKTYPE_ACILIS = 0;
        public const int WORKTYPE_TRANSFER = 1;
        public const int WORKTYPE_KONTROLTRANSFER = 2;
    }

    /// <summary>
    /// Belge tipi; TBelge.EnumToBelgeTip / BelgeTipToEnum hold the stored letters.
    /// </summary>
    public enum TFisBelgeTip { btSiparis, btIrsaliye, btFatura, btAmbar, btDepTrans, btAmbalaj, btAdisyon, btYukTalep, btBirebir, btSayim, btAracKontrol, btAracYuk, btKabul }

    /// <summary>
    /// Belge turu; TBelge.EnumToBelgeTur / BelgeTurToEnum hold the stored digits.
    /// </summary>
    public enum TFisBelgeTur { btAlis, btSatis, btNormal, btAmbarGiris, btAmbarCikis, btAmbalajGiris, btAmbalajCikis, btUretim }

    /// <summary>
    /// Belge cinsi; TBelge.EnumToBelgeCins / BelgeCinsToEnum hold the stored letters.
    /// </summary>
    public enum TFisBelgeCins { bcNormal, bcHizmet, bcDevir, bcIade, bcIthalatIhracat, bcYurtIci, bcYurtDisi }

    /// <summary>
    /// Odeme tipi; otAcik is the default of a new document.
    /// </summary>
    public enum TFisOdemeTip { otAcik, otKapali }

    /// <summary>
    /// Which pages a print design field is written on.
    /// </summary>
    public enum TYazDur { ydHerSayfa, ydIlkHaric, ydIlkSayfa, ydSonHaric, ydSonSayfa }
}
