/// <summary>
/// Wraps an int array that starts empty; reading or writing outside its bounds throws, just as the
/// array does.
/// </summary>
public class ArrayInt
{
    public int[] Array = new int[0];

    public ArrayInt()
    {
    }

    public int this[int index]
    {
        set { Array[index] = value; }
        get { return Array[index]; }
    }

    public int Length()
    {
        return Array.Length;
    }
}
