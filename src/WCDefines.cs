namespace WorldClock
{
    public static class WCDefines
    {
        /// <summary>
        /// The regions of the location database, in the order of the location tree's root nodes.
        /// </summary>
        public enum UserRegion
        {
            Africa,
            Asia,
            Canada,
            Caribbean,
            Central_America_Mexico,
            Europe,
            Middle_East,
            Oceania_Antarctica,
            South_America,
            United_States,
            Official_Timezones
        }
    }
}
