/*
 * Wraps a GameObject array so Unity can serialize lists of such arrays.
 */
using UnityEngine;

[System.Serializable]
public class ListGameObject
{
    public GameObject[] m_objects;
}
