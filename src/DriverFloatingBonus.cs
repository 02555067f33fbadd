/*
 * Spawns "+N" bonus labels under parent and records each one in objectPool. Each physics step, any
 * popup whose TweenPosition has been disabled is destroyed and dropped from the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class DriverFloatingBonus : MonoBehaviour {

    public GameObject spawnObjplus20;
    public Transform parent;
    GameObject popUp;
    public List<GameObject> objectPool;

    public void Start()
    {
        objectPool = new List<GameObject>();
    }

    public void launchPopup(int bonusAffich)
    {
        // Each call makes a new copy of spawnObjplus20, which needs a UILabel and a TweenPosition
        // for this script to work.
        popUp = Instantiate(spawnObjplus20) as GameObject;
        popUp.transform.parent = parent;
        popUp.GetComponent<UILabel>().text = "+" + bonusAffich;
        // Reparenting keeps the world scale, so the local scale is reset to one under the new
        // parent.
        popUp.transform.localScale = new Vector3(1, 1, 1);

        objectPool.Add(popUp);
    }

    void FixedUpdate()
    {
        if (objectPool != null)
        {
            for (int i = 0; i < objectPool.Count; i++)
            {
                if (objectPool[i] != null && objectPool[i].GetComponent<TweenPosition>().enabled == false)
                {
                    GameObject go = objectPool[i];
                    Destroy(objectPool[i]);
                    objectPool.Remove(go);
                }
            }
        }
    }
}
