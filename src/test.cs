/*
 * Start fills a list with ten random ints from 0 to 99. Two Inspector context menu commands move
 * values: one removes index 5 into a saved field, and the other inserts that saved value at index
 * 3.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class test : MonoBehaviour
{
    private int tempInt;
    public List<int> listInt=new List<int>();
    void Start()
    {
        for (int i = 0; i < 10; i++)
        {
            int value = UnityEngine.Random.Range(0,100);
            listInt.Add(value);
        }
    }

    [ContextMenu("RemoveIndex")]
    private void RemoveIndex()
    {
        tempInt = listInt[5];
        listInt.RemoveAt(5);
    }

    [ContextMenu("AddIndex")]
    private void AddIndex()
    {
        listInt.Insert(3,tempInt);
    }
}
