/*
 * Holds two coin counts, which Play.Build sets to 12 and 5.
 */
using UnityEngine;

public class BallTriggers : MonoBehaviour
{
    public int money;
    public int sceneMoney;
}
