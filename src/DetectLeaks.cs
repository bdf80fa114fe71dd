/*
 * Counts every loaded UnityEngine.Object by its runtime type name and sorts the counts from
 * largest to smallest. Each "Type: count" line is passed to ScreenLogSystem and drawn before the
 * next one is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class DetectLeaks : MonoBehaviour
{
    public static
    void
    OnGUI()
    {
        UnityEngine.Object[] objects = FindObjectsOfType(typeof(UnityEngine.Object));
        Dictionary<string, int> objectCount = new Dictionary<string, int>();

        foreach (UnityEngine.Object obj in objects)
        {
            string type = obj.GetType().ToString();

            if (objectCount.ContainsKey(type))
            {
                objectCount[type]++;
            }
            else
            {
                objectCount[type] = 1;
            }
        }

        var pairs = new List<KeyValuePair<string, int>>(objectCount);
        // Comparing the second pair's value to the first's sorts in descending order, e.g.
        // Texture2D 40 comes before Mesh 12.
        pairs.Sort((KeyValuePair<string, int> firstPair, KeyValuePair<string, int> nextPair) =>
        {
            return nextPair.Value.CompareTo(firstPair.Value);
        });

        foreach (KeyValuePair<string, int> pair in pairs)
        {
            ScreenLogSystem.SetString(pair.Key + ": " + pair.Value);
            ScreenLogSystem.OnGUIDraw();
        }
    }
}
