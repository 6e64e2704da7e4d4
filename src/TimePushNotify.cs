/*
 * Pairs a notification type with a push time and orders instances by that time, so sorting a list
 * puts the earliest first.
 */
using System;
using System.Collections.Generic;

public class TimePushNotify : IComparable<TimePushNotify>
{
	public TimePushNotify(TypeNotify typeNotify, DateTime timePush)
	{
		this.typeNotify = typeNotify;
		this.timePush = timePush;
	}

	public TypeNotify typeNotify;

	public DateTime timePush;

	public int CompareTo(TimePushNotify timePushNotify)
	{
		return Comparer<DateTime>.Default.Compare(this.timePush, timePushNotify.timePush);
	}
}
