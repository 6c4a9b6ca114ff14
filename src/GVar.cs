/*
 * Holds process-wide references to the app's secondary forms, each paired with a Boolean that
 * records whether that form is open, plus a mobile flag and a QRcode value. Every member is a
 * static auto-property with no logic. A flag and its form reference change only when a caller sets
 * them, and nothing here keeps the two in step. Values start as false or null and are shared by
 * every thread without locking. The form references are best used on the UI thread that owns each
 * form.
 */
using System;

namespace BELSAVEL
{
    public static class GVar
    {
        /// <summary>
        /// 是否手机端
        /// </summary>
        public static Boolean IsMobile
        {
            get;
            set;
        }

        /// <summary>
        /// 手机二维码会话
        /// </summary>
        public static QRcode qr
        {
            get;
            set;
        }

        /// <summary>
        /// 推送宝贝窗体是否打开
        /// </summary>
        public static Boolean IsPushItemForm
        {
            get;
            set;
        }

        /// <summary>
        /// 推送宝贝窗体
        /// </summary>
        public static PushItemsForm pif
        {
            // The reference stays here after the form closes unless a caller clears it, so
            // IsPushItemForm and this property can disagree.
            get;
            set;
        }

        /// <summary>
        /// 全推送宝贝窗体是否打开
        /// </summary>
        public static Boolean IsPushItemFormAll
        {
            get;
            set;
        }

        /// <summary>
        /// 全推送宝贝
        /// </summary>
        public static AllPushItemsForm apcf
        {
            get;
            set;
        }

        /// <summary>
        /// 推送方案窗体是否打开
        /// </summary>
        public static Boolean IsApplyPlanForm
        {
            get;
            set;
        }

        /// <summary>
        /// 推送方案窗体
        /// </summary>
        public static ApplyPlanForm apf
        {
            get;
            set;
        }

        /// <summary>
        /// 推送公告窗体是否打开
        /// </summary>
        public static Boolean IsPushNoticeForm
        {
            get;
            set;
        }

        /// <summary>
        /// 推送公告窗体
        /// </summary>
        public static PushNoticeForm pnf
        {
            get;
            set;
        }

        /// <summary>
        /// 推送关注窗体是否打开
        /// </summary>
        public static Boolean IsPushFllowForm
        {
            get;
            set;
        }

        /// <summary>
        /// 推送关注窗体
        /// </summary>
        public static PushFllowForm pff
        {
            get;
            set;
        }

        /// <summary>
        /// 推送卡券窗体是否打开
        /// </summary>
        public static Boolean IsPushCouponForm
        {
            get;
            set;
        }

        /// <summary>
        /// 推送卡券窗体
        /// </summary>
        public static PushCouponForm couponForm
        {
            get;
            set;
        }

        /// <summary>
        /// 检查宝贝窗体是否打开
        /// </summary>
        public static Boolean IsCheckItemsForm
        {
            // This flag is separate from Global.CheckItemListIsOpen, which starts true while this
            // one starts false; setting one does not change the other.
            get;
            set;
        }

        /// <summary>
        /// 检查宝贝窗体
        /// </summary>
        public static CheckItemList cil
        {
            get;
            set;
        }

        /// <summary>
        /// 黑名单窗体是否打开
        /// </summary>
        public static Boolean IsBlacklist
        {
            get;
            set;
        }

        /// <summary>
        /// 黑名单窗体
        /// </summary>
        public static BlackListNew bl
        {
            get;
            set;
        }
    }
}
