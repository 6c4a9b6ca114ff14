using System.ComponentModel;

namespace BELSAVEL
{
    /// <summary>
    /// Row type for a live-session grid; the DisplayName values become the column headers when a
    /// list of these is bound as a DataSource.
    /// </summary>
    public class LivesOnlineFormHelper
    {      
        [DisplayName("序号")]
        public ulong Id
        {
            get;
            set;
        }

        [DisplayName("名称")]
        public string Name
        {
            get;
            set;
        }

        [DisplayName("状态")]
        public string State
        {
            get;
            set;
        }
        
        [DisplayName("开始时间")]
        public string StartTime
        {
            get;
            set;
        }
        
        [DisplayName("结束时间")]
        public string EndTime
        {
            get;
            set;
        }
        
        /// <summary>
        /// Numeric state kept for code use only; Browsable(false) keeps it out of the bound grid.
        /// </summary>
        [Browsable(false)]
        public int IState
        {
            get;
            set;
        }
    }
}
