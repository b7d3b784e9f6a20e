/*
 * Collects one Tips & Tops submission: contact details, a department and three free-text message
 * fields, stamped with the local time it was created.
 */
using System;

namespace Misania.Core.Models
{
    public class TipTop
    {
        public string Name { get; set; }
        public DateTime RegisterDate { get; set; }
        public string InputDate { get; set; }
        public string PhoneNumber { get; set; }
        public string EmailAddress { get; set; }
        public string Department { get; set; }
        public string Tip { get; set; }
        public string Top { get; set; }
        public string SomethingElse { get; set; }

        public TipTop()
        {
            // DateTime.Now gives local time, not UTC.
            RegisterDate = DateTime.Now;
        }

        /// <summary>
        /// True when all three message fields are empty: there is nothing to submit.
        /// </summary>
        public bool HasNoMessage()
        {
            return string.IsNullOrEmpty(Tip) && 
                   string.IsNullOrEmpty(Top) && 
                   string.IsNullOrEmpty(SomethingElse);
        }

        /// <summary>
        /// Resets the message fields, InputDate and Department to empty and restamps RegisterDate.
        /// Name, PhoneNumber and EmailAddress stay as they were.
        /// </summary>
        public void Clear()
        {
            Tip = string.Empty;
            Top = string.Empty;
            SomethingElse = string.Empty;
            InputDate = string.Empty;
            Department = string.Empty;
            RegisterDate = DateTime.Now;
        }
    }
}
