// Part of the Nager.Date stand-in (see DateSystem.cs).
using System;

namespace Nager.Date.Model
{
    public class PublicHoliday
    {
        public DateTime Date { get; set; }
        public string LocalName { get; set; }
        // English name
        public string Name { get; set; }
        // The county codes that keep the holiday; null when it is nationwide
        public string[] Counties { get; set; }
    }
}
