/// <summary>
/// Picks which drone DroneSpawnController puts in a free slot.
/// </summary>
public interface ISpawnDroneAlgorithm
{
    void Init(DroneSpawnController droneSpawnController);

    IdDrone SpawnDrone();
}
