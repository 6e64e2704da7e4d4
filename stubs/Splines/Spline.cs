// Stand-in for the spline path plug-in: the paths that fever planes follow (only the type is used so far).
using UnityEngine;

public class Spline : MonoBehaviour
{
}
