// Part of the Nager.Date stand-in (see DateSystem.cs).
using System.Collections.Generic;
using Nager.Date.Model;

namespace Nager.Date.Contract
{
    public interface IPublicHolidayProvider
    {
        /// <summary>
        /// The holidays of the year, in date order.
        /// </summary>
        IEnumerable<PublicHoliday> Get(int year);
    }

    /// <summary>
    /// A provider whose country has holidays that only some counties keep.
    /// </summary>
    public interface ICountyProvider
    {
        /// <summary>
        /// Key: county code (e.g. "DE-BY"); Value: its name.
        /// </summary>
        IDictionary<string, string> GetCounties();
    }
}
