/*
 * On wake, each assigned object is deactivated with even odds, so every block instance shows a
 * different mix of its contents.
 */
using UnityEngine;

public class BlockDynamicContent : MonoBehaviour
{
    public GameObject[] dynamicObjects = new GameObject[5];

    void Awake()
    {
        for (int i = 0; i < dynamicObjects.Length; i++)
        {
            // The integer overload of Random.Range excludes the upper bound, so rand is 0 or 1.
            int rand = Random.Range(0, 2);
            if (rand == 0)
            {
                dynamicObjects[i].SetActive(false);
            }
        }
    }

    void Update()
    {

    }
}
