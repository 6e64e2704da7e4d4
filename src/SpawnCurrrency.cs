/*
 * Plays a reward fly-in effect: for each unit of amount, after a 0.05 s wait, it spawns a currency
 * image at startPos with a copy of the effect object as its child. Each image bursts out to a
 * random nearby point, then flies to endPos and is destroyed when its tween sequence completes.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SpawnCurrrency : MonoBehaviour
{
    #region FIELD
    [SerializeField]
    private Image imageCurrency;

    [SerializeField]
    private float minDistance;

    [SerializeField]
    private float maxDistance;

    private float angle;

    private float distance;

    private float timeSpawn;

    private Vector3 targetPos;
    #endregion

    #region FUNCTION
    public void Spawn(Sprite currency, GameObject objFx, Vector3 startPos, Vector3 endPos, int amount)
    {
        StartCoroutine(IESpawn(currency, objFx, startPos, endPos, amount));
    }

    private IEnumerator IESpawn(Sprite currency, GameObject Fx, Vector3 startPos, Vector3 endPos, int amount)
    {
        for (int i = 0; i < amount; i++)
        {
            yield return CoroutineUtil.WaitForRealSeconds(0.05f);

            Image objCurrency = Instantiate(imageCurrency);
            objCurrency.gameObject.SetActive(true);
            objCurrency.sprite = currency;
            // Assigning transform.parent keeps the world position, so the local position and scale
            // are reset first and the world position is then set to startPos.
            objCurrency.transform.parent = transform;
            objCurrency.transform.localPosition = Vector3.zero;
            objCurrency.transform.localScale = Vector3.one;
            objCurrency.transform.position = startPos;

            GameObject objFx = Instantiate(Fx);
            objFx.transform.SetParent(objCurrency.transform, false);

            // Picks a random point on a circle around startPos: angle 90° and distance 2 put
            // targetPos 2 units above it. The integer Range gives whole degrees from 0 to 359.
            distance = UnityEngine.Random.Range(minDistance, maxDistance);
            angle = UnityEngine.Random.Range(0, 360) * Mathf.Deg2Rad;
            targetPos = new Vector3(Mathf.Cos(angle) * distance, Mathf.Sin(angle) * distance, 0f) + startPos;

            // This changes DOTween's global default, so tweens created afterwards anywhere also
            // ignore the time scale.
            DOTween.defaultTimeScaleIndependent = true;
            Sequence sequense = DOTween.Sequence();
            // After a 0.2 s delay the coin bursts for 0.2 s and then moves to endPos for 0.5 s, so
            // it is destroyed about 0.9 s after it spawns.
            sequense.Append(objCurrency.transform.DOMove(targetPos, 0.2f).SetEase(Ease.OutCubic))
                .Append(objCurrency.transform.DOMove(endPos, 0.5f).SetEase(Ease.InCubic))
                .SetDelay(0.2f)
                .SetAutoKill(true)
                .onComplete = () => Destroy(objCurrency.gameObject);
        }
    }
    #endregion
}
