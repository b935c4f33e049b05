// Part of the Nager.Date stand-in (see DateSystem.cs).
using System;
using System.Collections.Generic;
using Nager.Date.Model;

namespace Nager.Date.PublicHolidays
{
    /// <summary>
    /// French public holidays (jours fériés).
    /// </summary>
    internal class FranceProvider : HolidayProvider
    {
        protected override IEnumerable<PublicHoliday> Build(int year)
        {
            DateTime easter = EasterSunday(year);
            return new List<PublicHoliday>
            {
                Holiday(new DateTime(year, 1, 1), "Jour de l'an", "New Year's Day"),
                Holiday(easter.AddDays(1), "Lundi de Pâques", "Easter Monday"),
                Holiday(new DateTime(year, 5, 1), "Fête du Travail", "Labour Day"),
                Holiday(new DateTime(year, 5, 8), "Victoire 1945", "Victory in Europe Day"),
                Holiday(easter.AddDays(39), "Ascension", "Ascension Day"),
                Holiday(easter.AddDays(50), "Lundi de Pentecôte", "Whit Monday"),
                Holiday(new DateTime(year, 7, 14), "Fête nationale", "Bastille Day"),
                Holiday(new DateTime(year, 8, 15), "Assomption", "Assumption Day"),
                Holiday(new DateTime(year, 11, 1), "Toussaint", "All Saints' Day"),
                Holiday(new DateTime(year, 11, 11), "Armistice 1918", "Armistice Day"),
                Holiday(new DateTime(year, 12, 25), "Noël", "Christmas Day")
            };
        }
    }
}
