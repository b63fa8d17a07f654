/*
 * Each click instantiates another information box, picking the full or free prefab by the static
 * FullVersion flag and placing it at z = -2.
 */
using UnityEngine;

public class ShowInfomationButton : MonoBehaviour {
    public Transform InformationBoxPrefab_Full;
    public Transform InformationBoxPrefab_Free;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown()
    {
        if (GameController.FullVersion)
        {
            var box = Instantiate(InformationBoxPrefab_Full) as Transform;
            box.transform.position = new Vector3(0,0,-2);
        }
        else
        {
            var box = Instantiate(InformationBoxPrefab_Free) as Transform;
            box.transform.position = new Vector3(0, 0, -2);
        }
    }
}
