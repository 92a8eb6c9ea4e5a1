using System.Collections.Generic;

public class Tools
{
    /// <summary>
    /// count distinct random ints from min up to max, max left out.
    /// </summary>
    public static int[] GetIndexRandomNum(int min, int max, int count)
    {
        List<int> pool = new List<int>();
        for (int i = min; i < max; i++)
        {
            pool.Add(i);
        }
        int[] arr = new int[count];
        for (int i = 0; i < count; i++)
        {
            int index = UnityEngine.Random.Range(0, pool.Count);
            arr[i] = pool[index];
            pool.RemoveAt(index);
        }
        return arr;
    }
}
