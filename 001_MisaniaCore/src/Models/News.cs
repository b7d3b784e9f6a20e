/*
 * Holds one news article. Two instances are equal when their Id strings match, whatever the other
 * fields hold.
 */
using System;
using System.Collections.Generic;

namespace Misania.Core.Models
{
    public class News : IEquatable<News>
    {
        public string Id { get; set; }

        public string Title { get; set; }

        public string Link { get; set; }

        public List<string> Images { get; set; }
        public string Thumbnail { get; set; }
        
        public DateTime PublishDate { get; set; }

        public string Summary { get; set; }

        public bool Equals(News other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // This is an ordinal comparison, and two items whose Id is null also count as equal.
            return string.Equals(Id, other.Id);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Only objects of exactly this runtime type are compared, so an instance of a derived
            // type never equals a plain News here.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((News) obj);
        }

        public override int GetHashCode()
        {
            // Matches Equals: a null Id hashes to 0.
            return Id?.GetHashCode() ?? 0;
        }
    }
}
