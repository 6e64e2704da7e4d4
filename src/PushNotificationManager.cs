using System.Collections.Generic;

/// <summary>
/// The notifications the game asks the device to show later. The device's push service is not
/// part of this build: the list is kept and can be read back.
/// </summary>
public class PushNotificationManager
{
    public static PushNotificationManager instance = new PushNotificationManager();

    public List<TimePushNotify> timePushNotifies = new List<TimePushNotify>();
}
