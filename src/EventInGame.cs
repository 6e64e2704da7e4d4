/*
 * Init marks the object initialized. It also declares delegate types and exposes sendPosFinger,
 * which passes a Vector3 finger position to whichever handler is assigned.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;


public class EventInGame : MonoBehaviour
{
	public bool isInit;


    public void Init()
    {
		isInit = true;
	}

	public delegate void SendInt(int number);

	public delegate void SendTowInt(int number,int number2);

	public delegate void SendFloat (float quantity);

	public delegate void SendVector3 (Vector3 pos);

	public delegate void SendRequire ();

	public SendVector3 sendPosFinger;
}
