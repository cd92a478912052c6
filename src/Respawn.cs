/*
 * Records one respawn entry: player id, age, nationality, index and date.
 */
using System;

public class Respawn
{
    public int playerid;
    public int age;
    public int nationality;
    public int index;
    public DateTime date;
}
