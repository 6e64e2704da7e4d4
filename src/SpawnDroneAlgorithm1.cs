/*
 * Returns a drone id picked with Utils.GetRandom from the player's drone inventory, or
 * IdDrone.NONE when it is empty; Init does nothing.
 */
using System.Collections.Generic;
using UnityEngine;


public class SpawnDroneAlgorithm1 : ISpawnDroneAlgorithm
{
	public void Init(DroneSpawnController droneSpawnController)
	{
	}

	public IdDrone SpawnDrone()
	{
		DataController dataController = DataController.instance;
		List<DroneInventory> listDrone = dataController.UserProfile.dataPlayer.listDroneInventory;
		if (listDrone.Count == 0)
		{
			return IdDrone.NONE;
		}
		return (IdDrone)Utils.GetRandom(listDrone).id;
	}
}
