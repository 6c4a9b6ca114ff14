/*
 * Row model for a grid of live sessions. Five public properties become columns, and their
 * DisplayName attributes give the header text when the grid builds columns from the bound list.
 * The numeric IState is hidden from generated columns by Browsable(false). Start and end times are
 * stored as preformatted strings, so they display and compare as text.
 */
#region using
using System;
using System.ComponentModel;

#endregion

namespace BELSAVEL
{
    public class LivesOnlineFormHelper
    {
        #region 属性

        /// <summary>
        /// 序号
        /// </summary>
        [DisplayName("序号")]
        public UInt64 Id
        {
            get;
            set;
        }

        /// <summary>
        /// 名称
        /// </summary>
        [DisplayName("名称")]
        public String Name
        {
            get;
            set;
        }

        /// <summary>
        /// 状态
        /// </summary>
        [DisplayName("状态")]
        public String State
        {
            get;
            set;
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        [DisplayName("开始时间")]
        public String StartTime
        {
            get;
            set;
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        [DisplayName("结束时间")]
        public String EndTime
        {
            get;
            set;
        }

        [Browsable(false)]
        public Int32 IState
        {
            get;
            set;
        }

        #endregion
    }
}
