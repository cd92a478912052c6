/*
 * Serializable record of a wanted youth player: position, potential, time and whether the need is
 * desperate.
 */
using System;

[Serializable]
public class RequiredYouthPlayer
{
    public int position;
    public int potential;
    public DateTime time;
    public bool isDesperate;
}
