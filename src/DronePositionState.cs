/*
 * A serializable slot record: its index, anchor transform, whether it is occupied, and its drone
 * type.
 */
using UnityEngine;

[System.Serializable]
public class DronePositionState{
	public int index;
	public Transform transf;
	public bool isBeUsing;
	public IdDrone typeDrone;
}
