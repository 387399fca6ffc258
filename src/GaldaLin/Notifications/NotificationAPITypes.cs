/*
 * Lists three notification backend options, one of which is NONE.
 */
namespace GaldaLin.Notifications
{
	public enum NotificationAPITypes
	{
        NONE,
	    Android_IMPL,
	    UnityNotificationService
	}
}
