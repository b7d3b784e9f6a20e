/*
 * Holds one piece of HTML content in a single property.
 */
namespace Misania.Core.Models
{
    public class VisitingInfo
    {
        public string ContentHtml { get; set; }
    }
}
