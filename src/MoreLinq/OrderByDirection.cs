namespace MoreLinq
{   
    public enum OrderByDirection
    {
        /// <summary>
        /// Ascending is 0 and is therefore the default.
        /// </summary>
        Ascending,
        Descending,
    }
}
