/*
 * Holds passenger fields: a certificate number, a name, an integer card type and two status
 * strings.
 */
namespace Entity
{
    public class PsgCdt
    {
        public string CertNumber { get; set; }
        public string PsgName { get; set; }
        public int CardType { get; set; }
        public string boardStatus { get; set; }
        public string CruisePlanStatus { get; set; }
    }
}
