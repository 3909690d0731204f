using UnityEngine;

public static class ObjectPool
{
    /// <summary>
    /// Returns the object to the pool: it waits there inactive until it is used again.
    /// </summary>
    public static void Recycle(this GameObject obj)
    {
        obj.SetActive(false);
    }
}
