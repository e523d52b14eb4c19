/*
 * Product line query with a single optional numeric status filter.
 */
namespace LanvoBex.Mobile.Data.Request.Sfa { 
    public class ProdlineQueryDto  {

    
        public long? status { get; set; }

    }


}
