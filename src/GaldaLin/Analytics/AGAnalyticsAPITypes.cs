using UnityEngine;

using GaldaLin.Analytics.Interfaces;

namespace GaldaLin.Analytics
{
    /// <summary>
    /// Enum to support different parser implementations 
    /// </summary>
    public enum AGAnalyticsAPITypes
    {
        /// <summary>
        /// NONE is 0, the value an unset field holds.
        /// </summary>
        NONE,
        GameAnalytics
    }
}
