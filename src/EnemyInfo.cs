using UnityEngine;

/// <summary>
/// The name plate shown over a car.
/// </summary>
public class EnemyInfo : MonoBehaviour
{
}
