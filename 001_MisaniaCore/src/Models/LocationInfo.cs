/*
 * Holds one location's contact details. ContactInfoViewModel formats them for display, builds a
 * route link from them and picks a floor map by PostalCode.
 */
namespace Misania.Core.Models
{
    public class LocationInfo
    {
        public int Id { get; set; }
        public int Sequence { get; set; }
        public string LocationTitle { get; set; }
        public string Address { get; set; }
        public string NavigationAddress { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
        public string PhoneNumber { get; set; }
    }
}
