/*
 * Component that only exposes three public UI Text references and has no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class LogGameController : MonoBehaviour {
  public Text logGame;
  public Text logTimePlay;
  public Text logRivalSpawn;
}
