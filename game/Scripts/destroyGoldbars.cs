/*
 * Keeps track of which gold bar objects have been removed. Awake loads the saved list of names,
 * Start destroys each scene object whose name is on it, and UpdateArray writes the list back.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class destroyGoldbars : MonoBehaviour
{
	public List<string> namesOfDestroyedObjects = new List<string>();
    //array for loading from PlayerPrefs
    int iG;
    string[] destroyedObjectsArray;
    string[] GetdestroyedObjectsArray;
	void Awake()
{
        GetdestroyedObjectsArray = PlayerPrefsX.GetStringArray("Destroyed_Goldbars");

        namesOfDestroyedObjects = GetdestroyedObjectsArray.ToList();

    }

    // Use this for initialization
    void Start ()
	{
		if (namesOfDestroyedObjects.Count > 0)
		{
            for (iG = 0; iG < namesOfDestroyedObjects.Count; iG++)
            {
                // Objects are matched by name, so saved names must match the scene object names
                // exactly.
                Destroy(GameObject.Find(namesOfDestroyedObjects[iG]));
            }
		}
	}

    /// <summary>
    /// Names must already be added to namesOfDestroyedObjects before this call, because only the
    /// list's current contents are saved.
    /// </summary>
    public void UpdateArray()
    {
        destroyedObjectsArray = namesOfDestroyedObjects.ToArray();
        PlayerPrefsX.SetStringArray("Destroyed_Goldbars", destroyedObjectsArray);
    }
}
