/*
 * Random picking without replacement, as extension methods on any sequence; Scrambled shuffles by
 * selecting every element.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

public static class HelperFunctions{
    
    public static List<T> Scrambled<T>(this IEnumerable<T> list)
    {
        return list.RandomSelection(list.Count());
    }

    public static List<T> RandomSelection<T>(this IEnumerable<T> list, int count)
    {
        if (count > list.Count())
        {
            throw new ArgumentException("There are fewer elements in the IEnumerable than are being extracted");
        }

        var randomSelection = new List<T>(list.Count());
        var listOfElements = new List<T>(list);

        // Each pass takes a random remaining element and removes it from the copy, so no position
        // is picked twice; integer Random.Range excludes the upper bound.
        while (randomSelection.Count < count)
        {
            var randomIndex = UnityEngine.Random.Range(0, listOfElements.Count);
            randomSelection.Add(listOfElements[randomIndex]);
            listOfElements.RemoveAt(randomIndex);
        }

        return randomSelection;
    }

    
    
}
