/*
 * Singleton whose current time is simply the local clock, DateTime.Now.
 */
using UnityEngine;
using System;

public class TimeServer :Singleton<TimeServer> {

	public DateTime CurrentTime{
		get{ 
			return DateTime.Now;
		}
	}
}
