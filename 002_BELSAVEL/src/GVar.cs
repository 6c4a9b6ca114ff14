namespace BELSAVEL
{
    /// <summary>
    /// App-wide registry of singleton windows: each Is... flag pairs with the form instance it
    /// tracks, so callers can tell whether that window is already open.
    /// </summary>
    public static class GVar
    {
        public static bool IsMobile { get; set; }
        public static QRcode qr { get; set; }


        public static bool IsPushItemForm { get; set; }
        public static PushItemsForm pif { get; set; }

        public static bool IsPushItemFormAll { get; set; }
        public static AllPushItemsForm apcf { get; set; }

        public static bool IsApplyPlanForm { get; set; }
        public static ApplyPlanForm apf { get; set; }


        public static bool IsPushNoticeForm{ get; set; }
        public static PushNoticeForm pnf { get; set; }


        public static bool IsPushFllowForm { get; set; }
        public static PushFllowForm pff { get; set; }

        public static bool IsPushCouponForm { get; set; }
        public static PushCouponForm couponForm { get; set; }

        public static bool IsBlacklist { get; set; }
        public static BlackListNew bl { get; set; }
    }
}
