/*
 * Abstract MonoBehaviour base that makes every subclass implement a parameterless OnLocalize.
 */
using UnityEngine;

public abstract class LocalizeBehaviour : MonoBehaviour {
  public abstract void OnLocalize();
}
