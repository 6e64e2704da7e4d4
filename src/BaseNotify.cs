/*
 * Refresh hook for notify widgets. Init stores the data controller, subscribes to the static
 * PlayerPrefManager.UpdateData event and refreshes once. Later refreshes come on enable, or when a
 * changed data type is in typeShows. OnDestroy unsubscribes.
 */
using System;
using UnityEngine;

public class BaseNotify:MonoBehaviour
{
    [SerializeField] protected USER_DATA_SIMPLE[] typeShows;
    protected DataController dataController;
    private bool isInit;

    public Action<int> OnChangeStateNotify;

    public virtual void Init(DataController dataController)
    {
        this.dataController = dataController;

        PlayerPrefManager.UpdateData += UpdateData;

        UpdateAllData();

        isInit = true;
    }

    private void OnDestroy()
    {
        PlayerPrefManager.UpdateData -= UpdateData;
    }

    private void OnEnable()
    {
        if(!isInit)
        {
            return;
        }

        UpdateAllData();
    }

    protected virtual void UpdateAllData()
    {
       
    }

    protected virtual void UpdateData(USER_DATA_SIMPLE typeShow)
    {
        for (int i = 0; i < typeShows.Length; i++)
        {
            if (typeShows[i] == typeShow)
            {
                UpdateAllData();
                // Stops at the first match, so duplicate entries still refresh only once.
                break;
            }
        }
    }

}
