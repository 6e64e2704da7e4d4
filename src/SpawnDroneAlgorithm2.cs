/*
 * Returns drone ids from the player's inventory in round-robin order, or IdDrone.NONE when the
 * inventory is empty.
 */
using System;
using System.Collections.Generic;


public class SpawnDroneAlgorithm2 : ISpawnDroneAlgorithm
{
	private int curentDrone;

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
		// Wraps to the first entry after the last one, so with three drones the calls use indices
		// 0, 1, 2, 0.
		if (curentDrone == listDrone.Count)
		{
			curentDrone = 0;
		}
		IdDrone idDrone = (IdDrone)listDrone[curentDrone].id;
		curentDrone++;
		return idDrone;
	}
}
