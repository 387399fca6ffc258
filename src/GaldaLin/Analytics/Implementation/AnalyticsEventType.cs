/*
 * Lists the five analytics event kinds that an event reports through GetEventType.
 */
using UnityEngine;

namespace GaldaLin.Analytics.Implementation
{
    public enum AnalyticsEventType
    {
        ZERO0,
        USER_HASH,
        Integer1,
        Float1,
        Float3,
    }  
}
