/*
 * Holds four string fields for a traveller, with sex and card type kept as text.
 */
namespace EntityInfo
{ 
    public class TravelInfo
    {

        public string TravlerName { get; set; }
        public string Sex { get; set; }
        public string CardType { get; set; }
        public string CardNo { get; set; }
    }
}
