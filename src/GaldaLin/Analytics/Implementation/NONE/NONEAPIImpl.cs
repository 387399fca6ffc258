using GaldaLin.Analytics.Interfaces;

namespace GaldaLin.Analytics.Implementation.NONE
{
    /// <summary>
    /// The API that submits nothing.
    /// </summary>
    public class NONEAPIImpl : IAGAnalyticsAPI
    {
        public void PushEvent(IAGAnalyticsEvent _event) { }

        public bool SupportsVector3() { return false; }
        public bool SupportsFloat() { return false; }
        public bool SupportsAndroid() { return false; }
        public bool SupportsIOS() { return false; }
        public bool SupportsWindowsPhone8() { return false; }
        public bool SupportsMetro() { return false; }
        public bool SupportsWebPlayer() { return false; }
    }
}
