/*
 * Array and Transform helpers: the last or a random element, random picks of a given length built
 * on RandomItem, a Contains that skips nulls, and a snapshot of a transform's direct children.
 */
using UnityEngine;
using System;
using System.Linq;

public static class ArrayExtensions
{
    public static T LastItem<T>(this T[] array)
    {
        // A null array yields default(T) instead of throwing.
        return array == null ? default(T) : array[array.Length - 1];
    }

    public static T RandomItem<T>(this T[] array)
    {
        // Unity's integer Random.Range excludes the upper bound, so every index from 0 to Length -
        // 1 can come up.
        return array[UnityEngine.Random.Range(0, array.Length)];
    }

    public static T[] RandomArray<T>(this T[] array, int count)
    {
        T[] result = new T[count];
        // Example: {a, b, b, c} has 3 distinct items, so count 2 gives two different picks while
        // count 3 may repeat.
        int distinctCount = array.Distinct().Count();

        for (int i = 0; i < count; i++)
        {
            // Distinct items are only drawn when count is less than the number of distinct items;
            // otherwise repeats are allowed, since distinct picks could never fill the result.
            if (count < distinctCount)
            {
                T newEl = array.RandomItem();

                // Only the slots filled so far are searched.
                while (result.Take(i).Contains(newEl))
                {
                    newEl = array.RandomItem();
                }

                result[i] = newEl;
            }
            else
            {
                result[i] = array.RandomItem();
            }
        }

        return result;
    }

    public static T[] RandomArray<T>(this T[] array, int count,bool canRepeat)
    {
        T[] result = new T[count];
        int distinctCount = array.Distinct().Count();

        for (int i = 0; i < count; i++)
        {
            if (count < distinctCount)
            {
                T newEl = array.RandomItem();

                // With canRepeat true the redraw loop is skipped, so picks may repeat even when
                // count is below distinctCount.
                if(!canRepeat)
                    while (result.Take(i).Contains(newEl))
                    {
                        newEl = array.RandomItem();
                    }

                result[i] = newEl;
            }
            else
            {
                result[i] = array.RandomItem();
            }
        }

        return result;
    }

    public static bool Contains<T>(this T[] array, T obj)
    {
        for (int i = 0; i < array.Length; i++)
        {
            // Null entries are skipped, so searching for null returns false.
            if (array[i] != null && array[i].Equals(obj)) return true;
        }

        return false;
    }

    public static Transform[] Childs(this Transform transform)
    {
        // The array holds the direct children in sibling order at call time; later reparenting
        // does not change it.
        Transform[] newArray = new Transform[transform.childCount];

        for (int i = 0; i < transform.childCount; i++)
        {
            newArray[i] = transform.GetChild(i);
        }

        return newArray;
    }
}
