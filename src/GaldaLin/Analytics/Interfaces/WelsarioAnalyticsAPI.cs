/*
 * Defines how analytics backends and events fit together. A backend reports which value types and
 * platforms it supports and accepts pushed events. Each event exposes its kind, name and data
 * list.
 */
using System.Collections.Generic;

namespace GaldaLin.Analytics.Interfaces
{
    public interface IAGAnalyticsAPI
    {
        bool SupportsVector3();
        bool SupportsFloat();
        bool SupportsAndroid();
        bool SupportsIOS();
        bool SupportsWindowsPhone8();
        bool SupportsMetro();
        bool SupportsWebPlayer();
        
        void PushEvent(IAGAnalyticsEvent _event);
    }
    
    public interface IAGAnalyticsEvent
    {
        GaldaLin.Analytics.Implementation.AnalyticsEventType GetEventType();
        string GetName();
        List<object> GetData();
    }
}
