/*
 * A plain data holder with an integer Id, a name and a URL.
 */
namespace Misania.Core.Models
{
	public class SpecialismOrCenter
	{
        public int Id { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
    }
}
