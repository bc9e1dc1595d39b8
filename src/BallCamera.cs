/*
 * Empty component added to the main camera; it holds no state.
 */
using UnityEngine;

public class BallCamera : MonoBehaviour
{
}
