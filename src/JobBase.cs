/*
 * A job asset made from the DataShop menu, holding only its id.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "DataShop/DataJob", fileName = "Job_1.asset")]
public class JobBase : ScriptableObject
{
    public int idJob;
}
