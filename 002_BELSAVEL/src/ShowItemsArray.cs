using Newtonsoft.Json;

namespace BELSAVEL
{
    /// <summary>
    /// Item entry with title, price and link kept as strings; IsShow flags whether the entry is
    /// shown.
    /// </summary>
    public class ShowItemsArray
    {

        public string title
        {
            get;
            set;
        }

        public string price
        {
            get;
            set;
        }


        public string link
        {
            get;
            set;
        }
        public bool IsShow
        {
            get;
            set;
        }
    }
}
